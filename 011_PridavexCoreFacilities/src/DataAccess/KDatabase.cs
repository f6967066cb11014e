using System.Data;
using System.Data.SqlClient;
using Pridavex.Commons.Utility.ConnectionString;

namespace Pridavex.DataAccess
{
    /// <summary>
    /// Plain SQL against the product database, over a connection opened per call from
    /// ConnectionInfoBuilder (the configured connection string unless the program sets another).
    /// </summary>
    public class KDatabase
    {
        private static readonly KDatabase instance = new KDatabase();

        private IConnectionInfoBuilder connectionInfoBuilder = new ConnectionInfoBuilder();

        public static KDatabase Instance
        {
            get { return instance; }
        }

        public IConnectionInfoBuilder ConnectionInfoBuilder
        {
            get { return connectionInfoBuilder; }
            set { connectionInfoBuilder = value; }
        }

        public DataTable InvokeSimpleQuery(string sql)
        {
            DataTable table = new DataTable();
            using (SqlConnection connection = new SqlConnection(connectionInfoBuilder.ConnectionString))
            using (SqlDataAdapter adapter = new SqlDataAdapter(sql, connection))
            {
                adapter.Fill(table);
            }
            return table;
        }

        public int Execute(string sql)
        {
            using (SqlConnection connection = new SqlConnection(connectionInfoBuilder.ConnectionString))
            using (SqlCommand command = new SqlCommand(sql, connection))
            {
                connection.Open();
                return command.ExecuteNonQuery();
            }
        }
    }
}
