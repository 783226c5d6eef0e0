// Stand-in for the Jet OLE DB provider of System.Data.OleDb (Mono's throws NotImplementedException
// and there is no Access here). DataAccess compiles these internal classes in when not on Windows,
// in place of System.Data's (warning CS0436). They hold only what Acsql and Scsql call: the
// connection string's Data Source (|DataDirectory| is the program's folder) is opened as an SQLite
// database through Mono.Data.Sqlite, made from stubs/attendance.sql, and Access date literals
// #...# become SQLite text literals 'yyyy-MM-dd HH:mm:ss'. The Jet password is not checked.
using System.Data.Common;
using System.Globalization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    internal class OleDbConnection : IDisposable
    {
        internal readonly SqliteConnection Connection;

        public OleDbConnection(string connectionString)
        {
            DbConnectionStringBuilder cs = new DbConnectionStringBuilder();
            cs.ConnectionString = connectionString;
            string path = cs["Data Source"].ToString()
                .Replace("|DataDirectory|", AppDomain.CurrentDomain.BaseDirectory)
                .Replace('\\', '/');
            Connection = new SqliteConnection("Data Source=" + path + ";FailIfMissing=True");
        }

        public void Dispose()
        {
            Connection.Dispose();
        }
    }

    internal class OleDbDataAdapter
    {
        private readonly string sql;
        private readonly OleDbConnection conn;

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            sql = Regex.Replace(selectCommandText, "#([^#]*)#", m => "'"
                + DateTime.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'");
            conn = selectConnection;
        }

        public int Fill(DataTable dataTable)
        {
            using (SqliteDataAdapter da = new SqliteDataAdapter(sql, conn.Connection))
            {
                return da.Fill(dataTable);
            }
        }
    }
}
