// Stand-in for System.Data.SqlClient.SqlParameterCollection (SQL Server cannot run here): the
// parameters of a SqlCommand, handed on to MySqlConnector/MariaDB when the command runs.
using System.Collections.Generic;

namespace System.Data.SqlClient
{
    public sealed class SqlParameterCollection
    {
        internal readonly List<SqlParameter> Items = new List<SqlParameter>();

        public SqlParameter Add(string parameterName, SqlDbType sqlDbType)
        {
            return Add(parameterName, sqlDbType, 0);
        }

        public SqlParameter Add(string parameterName, SqlDbType sqlDbType, int size)
        {
            var p = new SqlParameter(parameterName, sqlDbType, size);
            Items.Add(p);
            return p;
        }
    }
}
