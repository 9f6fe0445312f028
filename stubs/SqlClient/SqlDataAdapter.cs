// Stand-in for System.Data.SqlClient.SqlDataAdapter (SQL Server cannot run here): hands the
// command, translated by SqlCommand.ToMySql, to MySqlConnector's MySqlDataAdapter on MariaDB and
// lets its Fill do the rest. Like SqlDataAdapter, that opens and closes a closed connection itself
// and leaves an open one open; Fill(DataTable) takes the first result set, Fill(DataSet) one table
// per result set. Statements that return no rows (UPDATE, the status MariaDB sends after CALL)
// are no result sets to MySqlConnector's reader, so they add nothing.
using MySqlConnector;

namespace System.Data.SqlClient
{
    public sealed class SqlDataAdapter
    {
        public SqlCommand SelectCommand { get; set; }

        public int Fill(DataTable dataTable)
        {
            using (MySqlCommand command = SelectCommand.ToMySql())
            using (var adapter = new MySqlDataAdapter(command))
                return adapter.Fill(dataTable);
        }

        public int Fill(DataSet dataSet)
        {
            using (MySqlCommand command = SelectCommand.ToMySql())
            using (var adapter = new MySqlDataAdapter(command))
                return adapter.Fill(dataSet);
        }
    }
}
