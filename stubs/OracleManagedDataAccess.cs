// Stand-in for Oracle's ODP.NET managed driver (Oracle.ManagedDataAccess.Client), which cannot reach an Oracle server
// here: the same classes and members, passed on to Npgsql and PostgreSQL. "Data Source" is host:port/database.
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using Npgsql;

namespace Oracle.ManagedDataAccess.Client
{
    public sealed class OracleConnection : IDisposable
    {
        internal readonly NpgsqlConnection Connection;

        public OracleConnection(string connectionString)
        {
            var oracle = new DbConnectionStringBuilder { ConnectionString = connectionString };
            var source = ((string)oracle["Data Source"]).Split('/');
            var server = source[0].Split(':');
            var postgres = new NpgsqlConnectionStringBuilder
            {
                Host = server[0],
                Port = server.Length > 1 ? int.Parse(server[1]) : 5432,
                Database = source.Length > 1 ? source[1] : null,
                Username = (string)oracle["User Id"],
                Password = (string)oracle["Password"],
                Pooling = !oracle.ContainsKey("Pooling") || bool.Parse((string)oracle["Pooling"]),
            };
            Connection = new NpgsqlConnection(postgres.ConnectionString);
        }

        public ConnectionState State { get { return Connection.State; } }
        public void Open() { Connection.Open(); }
        public void Close() { Connection.Close(); }
        public OracleCommand CreateCommand() { return new OracleCommand { Connection = this }; }
        public void Dispose() { Connection.Dispose(); }
    }

    public sealed class OracleParameter
    {
        public OracleParameter(string parameterName, object obj) { ParameterName = parameterName; Value = obj; }
        public string ParameterName { get; set; }
        public object Value { get; set; }
    }

    public sealed class OracleParameterCollection : Collection<OracleParameter>
    {
        public OracleParameter Add(string name, object val)
        {
            var parameter = new OracleParameter(name, val);
            Add(parameter);
            return parameter;
        }
    }

    public sealed class OracleCommand
    {
        public string CommandText { get; set; }
        public OracleConnection Connection { get; set; }
        /// <summary>
        /// This stub stores BindByName but never uses it, and parameters always reach Npgsql by
        /// name; in ODP.NET, binding is by position unless BindByName is true.
        /// </summary>
        public bool BindByName { get; set; }
        public OracleParameterCollection Parameters { get; } = new OracleParameterCollection();

        public int ExecuteNonQuery()
        {
            using (var command = ToNpgsql()) return command.ExecuteNonQuery();
        }

        internal NpgsqlCommand ToNpgsql()
        {
            var command = new NpgsqlCommand(CommandText, Connection.Connection);
            foreach (var parameter in Parameters) command.Parameters.AddWithValue(parameter.ParameterName, parameter.Value);
            return command;
        }
    }

    public sealed class OracleDataAdapter
    {
        public OracleDataAdapter(string selectCommandText, string selectConnectionString)
        {
            SelectCommand = new OracleCommand { CommandText = selectCommandText, Connection = new OracleConnection(selectConnectionString) };
        }

        public OracleCommand SelectCommand { get; set; }

        public int Fill(DataTable dataTable)
        {
            using (var command = SelectCommand.ToNpgsql())
            using (var adapter = new NpgsqlDataAdapter(command))
                return adapter.Fill(dataTable);
        }
    }
}
