// Stand-in for the maker's Ldcommon library: ldclasslibrary connects to the accounting database and runs queries on it.
// gcErrormessage starts with "99" after a call that succeeded, and holds the error text otherwise.
using System;
using System.Data;
using Oracle.ManagedDataAccess.Client;

namespace Ldcommon
{
    public class ldclasslibrary
    {
        string dataString;

        public string gcErrormessage;
        public OracleDataAdapter moDataadapter;

        public string Initconnection(string tcDataString, string tcUserid, string tcUserpsw, string tcFirmNumber, string tcFinancialYear,
            string tcErrorInLog, string tcUserName, Int16 tnAccessLevel, DateTime tdBusinessDate, string tcBrcode, bool tlIsProcess,
            string tcFilter, int tnDecimals)
        {
            try
            {
                dataString = string.Format("Data Source={0};User Id={1};Password={2};Pooling=False;", tcDataString, tcUserid, tcUserpsw);
                var connection = new OracleConnection(dataString);
                connection.Open();
                connection.Close();
                gcErrormessage = "99~Connected";
            }
            catch (Exception ex)
            {
                gcErrormessage = ex.Message;
            }
            return gcErrormessage;
        }

        public DataTable Ld_Datatable(string tcSql)
        {
            try
            {
                var table = new DataTable();
                moDataadapter = new OracleDataAdapter(tcSql, dataString);
                moDataadapter.Fill(table);
                gcErrormessage = "99~Done";
                return table;
            }
            catch (Exception ex)
            {
                gcErrormessage = ex.Message;
                return null;
            }
        }
    }
}
