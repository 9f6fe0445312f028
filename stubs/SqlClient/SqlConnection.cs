// Stand-in for System.Data.SqlClient.SqlConnection (SQL Server cannot run here): hands on to
// MySqlConnector talking to MariaDB. It takes a connection string in SQL Server form and maps
// its keys onto MySqlConnector's.
using System;
using System.Data.Common;
using MySqlConnector;

namespace System.Data.SqlClient
{
    public sealed class SqlConnection
    {
        internal readonly MySqlConnection Inner;

        public SqlConnection(string connectionString)
        {
            Inner = new MySqlConnection(MapConnectionString(connectionString));
        }

        public void Open()
        {
            Inner.Open();
        }

        public void Close()
        {
            Inner.Close();
        }

        public SqlTransaction BeginTransaction()
        {
            return new SqlTransaction(Inner.BeginTransaction(), this);
        }

        // The keys that Configuracion builds (Data Source, Initial Catalog, User ID, Password).
        // Data Source may be "host", "host,port", "host\instance" or "tcp:host,port"; the instance
        // name has no meaning for MariaDB and is dropped. Other keys are ignored.
        internal static string MapConnectionString(string connectionString)
        {
            var source = new DbConnectionStringBuilder { ConnectionString = connectionString ?? "" };
            var target = new MySqlConnectionStringBuilder
            {
                AllowUserVariables = true,
                ConvertZeroDateTime = true,
                TreatTinyAsBoolean = true,
                Pooling = true,
            };
            foreach (string key in source.Keys)
            {
                string value = Convert.ToString(source[key]);
                switch (key.Trim().ToLowerInvariant())
                {
                    case "data source":
                        string host = value.Trim();
                        if (host.StartsWith("tcp:", StringComparison.OrdinalIgnoreCase))
                            host = host.Substring(4);
                        int comma = host.IndexOf(',');
                        if (comma >= 0)
                        {
                            target.Port = uint.Parse(host.Substring(comma + 1).Trim());
                            host = host.Substring(0, comma);
                        }
                        int slash = host.IndexOf('\\');
                        if (slash >= 0)
                            host = host.Substring(0, slash);
                        host = host.Trim();
                        if (host == "" || host == "." || host == "(local)")
                            host = "127.0.0.1";
                        target.Server = host;
                        break;
                    case "initial catalog":
                        target.Database = value;
                        break;
                    case "user id":
                        target.UserID = value;
                        break;
                    case "password":
                        target.Password = value;
                        break;
                }
            }
            return target.ConnectionString;
        }
    }
}
