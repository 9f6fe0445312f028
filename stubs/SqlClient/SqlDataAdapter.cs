// Stand-in for System.Data.SqlClient.SqlDataAdapter (SQL Server cannot run here): fills a
// DataTable or DataSet through MySqlConnector's adapter on MariaDB. Like SqlDataAdapter, it opens
// and closes a closed connection itself and leaves an open one open; result sets without columns
// (the status result MariaDB adds after CALL) make no table.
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
