// Stand-in for System.Data.SqlClient.SqlCommand (SQL Server cannot run here): hands on to a
// MySqlConnector command on MariaDB, with its T-SQL text rewritten by TSql.ToMariaDb.
using System;
using System.Collections.Generic;
using MySqlConnector;

namespace System.Data.SqlClient
{
    public sealed class SqlCommand
    {
        public SqlCommand(string cmdText)
        {
            CommandText = cmdText;
        }

        public string CommandText { get; set; }
        public SqlConnection Connection { get; set; }
        public SqlTransaction Transaction { get; set; }
        public int CommandTimeout { get; set; } = 30;
        public SqlParameterCollection Parameters { get; } = new SqlParameterCollection();

        public int ExecuteNonQuery()
        {
            using (MySqlCommand command = ToMySql())
                return command.ExecuteNonQuery();
        }

        internal MySqlCommand ToMySql()
        {
            var names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            var stringNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            var command = new MySqlCommand
            {
                Connection = Connection == null ? null : Connection.Inner,
                Transaction = Transaction == null ? null : Transaction.Inner,
                CommandTimeout = CommandTimeout,
            };
            foreach (SqlParameter p in Parameters.Items)
            {
                string name = p.ParameterName.StartsWith("@") ? p.ParameterName : "@" + p.ParameterName;
                names.Add(name);
                if (p.IsString)
                    stringNames.Add(name);
                command.Parameters.Add(p.ToMySql());
            }
            // Unlike SqlClient, which sends CommandText to SQL Server as written, this stub
            // rewrites it into MariaDB SQL on each run and first checks its @names against the
            // parameters.
            command.CommandText = TSql.ToMariaDb(CommandText ?? "", names, stringNames);
            return command;
        }
    }
}
