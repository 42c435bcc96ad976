// Stand-in for the OLE DB provider, which Mono lacks (its OleDbConnection throws from its
// constructor). It opens the SQLite database named by the connection string's Data Source through
// Mono.Data.Sqlite and hands every member on to that connection; the Provider is not read.
// The project file compiles it only where the OS isn't Windows.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection : IDbConnection
    {
        private String connectionString;
        private SqliteConnection connection;

        public OleDbConnection(String connectionString)
        {
            ConnectionString = connectionString;
        }

        public String ConnectionString
        {
            get { return connectionString; }
            set
            {
                DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
                builder.ConnectionString = value;
                SqliteConnectionStringBuilder sqlite = new SqliteConnectionStringBuilder();
                sqlite.DataSource = Convert.ToString(builder["Data Source"]);
                sqlite.FailIfMissing = true;
                connection = new SqliteConnection(sqlite.ToString());
                connectionString = value;
            }
        }

        public int ConnectionTimeout { get { return connection.ConnectionTimeout; } }
        public String Database { get { return connection.Database; } }
        public ConnectionState State { get { return connection.State; } }
        public IDbTransaction BeginTransaction() { return connection.BeginTransaction(); }
        public IDbTransaction BeginTransaction(IsolationLevel il) { return connection.BeginTransaction(il); }
        public void ChangeDatabase(String databaseName) { connection.ChangeDatabase(databaseName); }
        public void Close() { connection.Close(); }
        public IDbCommand CreateCommand() { return connection.CreateCommand(); }
        public void Open() { connection.Open(); }
        public void Dispose() { connection.Dispose(); }
    }
}
