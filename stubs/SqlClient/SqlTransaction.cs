// Stand-in for System.Data.SqlClient.SqlTransaction (SQL Server cannot run here): hands on to a
// MySqlConnector transaction on MariaDB.
using MySqlConnector;

namespace System.Data.SqlClient
{
    public sealed class SqlTransaction
    {
        internal readonly MySqlTransaction Inner;

        private readonly SqlConnection connection;

        internal SqlTransaction(MySqlTransaction inner, SqlConnection connection)
        {
            Inner = inner;
            this.connection = connection;
        }

        // Null once the transaction is committed or rolled back.
        public SqlConnection Connection
        {
            get { return Inner.Connection == null ? null : connection; }
        }

        public void Commit()
        {
            Inner.Commit();
        }

        public void Rollback()
        {
            Inner.Rollback();
        }
    }
}
