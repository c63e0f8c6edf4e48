// Stand-in for the ORM's connection factory: SQLite through Mono.Data.Sqlite.
using Mono.Data.Sqlite;

namespace Easy4net.Factory
{
    public static class ConnectionFactory
    {
        public static SqliteConnection Open(string fileName)
        {
            var connection = new SqliteConnection("Data Source=" + fileName + ";Version=3;");
            connection.Open();
            return connection;
        }
    }
}
