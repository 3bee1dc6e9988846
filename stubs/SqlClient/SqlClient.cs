// Stand-in for SQL Server and its client System.Data.SqlClient, neither of which can be had here.
// The SQL is handed unchanged to SQLite (Microsoft.Data.Sqlite), on the file named by the
// connection string's "database" key plus ".db" in the working directory; its other keys are
// read by nothing. Only what KevinBaconGame calls is here.
using System.Data.Common;
using Microsoft.Data.Sqlite;

namespace System.Data.SqlClient
{
    public class SqlConnection
    {
        internal SqliteConnection sqlite;

        public SqlConnection(string connectionString)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connectionString;
            sqlite = new SqliteConnection("Data Source=" + builder["database"] + ".db");
        }

        public ConnectionState State
        {
            get { return sqlite.State; }
        }

        public void Open()
        {
            sqlite.Open();
        }
    }

    public class SqlCommand
    {
        internal SqliteCommand sqlite;

        public SqlCommand(string commandText, SqlConnection connection)
        {
            sqlite = connection.sqlite.CreateCommand();
            sqlite.CommandText = commandText;
        }

        public int CommandTimeout
        {
            get { return sqlite.CommandTimeout; }
            set { sqlite.CommandTimeout = value; }
        }

        public int ExecuteNonQuery()
        {
            return sqlite.ExecuteNonQuery();
        }
    }

    public class SqlDataAdapter
    {
        private SqlCommand selectCommand;

        public SqlDataAdapter(SqlCommand selectCommand)
        {
            this.selectCommand = selectCommand;
        }

        /// <summary>
        /// Adds the rows to the table named srcTable in dataSet, creating it when absent.
        /// </summary>
        public void Fill(DataSet dataSet, string srcTable)
        {
            DataTable table = dataSet.Tables[srcTable] ?? dataSet.Tables.Add(srcTable);
            using (SqliteDataReader reader = selectCommand.sqlite.ExecuteReader())
            {
                table.Load(reader);
            }
        }
    }
}
