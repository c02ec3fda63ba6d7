// Stand-in for the maker's BusinessLogicLayer library: the depository login, the shared user and the client-wise
// holding, read from the depository database (PostgreSQL here, through the Oracle stand-in).
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using Model;
using Model.MainReports;
using Model.Settings;
using Model.User;
using Oracle.ManagedDataAccess.Client;

namespace BusinessLogicLayer
{
    public static class bllHelper
    {
        public static modUsers _User;
    }

    public class APC_Login
    {
        /// <summary>Connects to the depository database as the user; false with the reason when it can't.</summary>
        public bool Login(string userName, string password, string dataString, string firedFrom, int firmNumber, out string message)
        {
            try
            {
                var connection = new OracleConnection(string.Format("Data Source={0};User Id={1};Password={2};Pooling=False;", dataString, userName, password));
                connection.Open();
                connection.Close();
                message = "99~Login";
                return true;
            }
            catch (Exception ex)
            {
                message = ex.Message;
                return false;
            }
        }
    }

    public class bllHolding
    {
        readonly modUsers user;

        public bllHolding(modUsers user) { this.user = user; }

        /// <summary>The holdings of the accounts in the parameter's range on its date, zipped with an empty notes text.</summary>
        public modZipClass GetClientwiseHolding(HoldingReportParam param)
        {
            var password = Encoding.Unicode.GetString(Convert.FromBase64String(user.Password));
            var adapter = new OracleDataAdapter("Select * from tblholding Where cClientBoid between :FromClient and :ToClient and dHoldingDate = :ForDate",
                string.Format("Data Source={0};User Id={1};Password={2};Pooling=False;", user.DataString, user.LoginName, password));
            adapter.SelectCommand.Parameters.Add("FromClient", param.FromClientCode);
            adapter.SelectCommand.Parameters.Add("ToClient", param.ToClientCode);
            adapter.SelectCommand.Parameters.Add("ForDate", param.ToDate);
            var table = new DataTable();
            adapter.Fill(table);

            var rows = new List<modHoldingXReport>();
            foreach (DataRow row in table.Rows)
            {
                var holding = new modHoldingXReport();
                foreach (var property in typeof(modHoldingXReport).GetProperties())
                    if (table.Columns.Contains(property.Name) && row[property.Name] != DBNull.Value)
                        property.SetValue(holding, row[property.Name]);
                rows.Add(holding);
            }
            var result = new ListContainer { Sources = { string.Empty, rows } };
            using (var buffer = new MemoryStream())
            {
                using (var zip = new GZipStream(buffer, CompressionMode.Compress))
                    new BinaryFormatter().Serialize(zip, result);
                return new modZipClass { ZipData = buffer.ToArray() };
            }
        }
    }
}
