// Stand-in for the maker's LdWhatsAppApi library: holdings, positions, client and company details from the back-office
// database (PostgreSQL here, through the Oracle stand-in; client and company details use the LdRk* settings).
using System.Configuration;
using System.Data;
using Oracle.ManagedDataAccess.Client;

namespace LdWhatsAppApi
{
    public class WhatsAppApi
    {
        static DataTable Query(string sql, string dataString, string userName, string password, params string[] nameValues)
        {
            var adapter = new OracleDataAdapter(sql, string.Format("Data Source={0};User Id={1};Password={2};Pooling=False;", dataString, userName, password));
            for (int i = 0; i < nameValues.Length; i += 2) adapter.SelectCommand.Parameters.Add(nameValues[i], nameValues[i + 1]);
            var table = new DataTable();
            adapter.Fill(table);
            return table;
        }

        static DataTable Query(string sql, params string[] nameValues)
        {
            var settings = ConfigurationManager.AppSettings;
            return Query(sql, settings["LdRkDatastring"], settings["LdRkUserName"], settings["LdRkUserPass"], nameValues);
        }

        public DataTable getHolding(string tcClientCode, string tcUserid, string tcUserpsw, string tcDataString, ref string tcMarkPrice)
        {
            return Query("Select * from tblholding Where oowncode = :ClientCode", tcDataString, tcUserid, tcUserpsw, "ClientCode", tcClientCode);
        }

        public DataTable getPosition(string tcClientCode, string tcUserid, string tcUserpsw, string tcDataString)
        {
            return Query("Select * from tblposition Where oowncode = :ClientCode", tcDataString, tcUserid, tcUserpsw, "ClientCode", tcClientCode);
        }

        public DataTable getClientDetails(string tcClientCode, string tcFirmNumber)
        {
            return Query("Select oowncode, fibsacct from Ldfibs Where Firmnumber = :FirmNumber and Oowncode = :ClientCode", "FirmNumber", tcFirmNumber, "ClientCode", tcClientCode);
        }

        public DataTable getCompanyDetails(string tcFirmNumber)
        {
            return Query("Select * from tblfirm Where cFirmnumber = :FirmNumber", "FirmNumber", tcFirmNumber);
        }
    }
}
