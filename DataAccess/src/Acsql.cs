using System.Data;
using System.Data.OleDb;

namespace DBAccess
{
    /// <summary>
    /// Access 查詢: runs a query on the time-clock database through the Jet OLE DB provider.
    /// </summary>
    public class Acsql
    {
        protected virtual string ConnectionString
        {
            get
            {
                return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + DBAccess.AcPath
                    + ";Jet OLEDB:Database Password=" + DBAccess.AcPw;
            }
        }

        public DataTable Accconnect(string sql)
        {
            DataTable dt = new DataTable();
            using (OleDbConnection conn = new OleDbConnection(ConnectionString))
            {
                OleDbDataAdapter da = new OleDbDataAdapter(sql, conn);
                da.Fill(dt);
            }
            return dt;
        }
    }

    /// <summary>
    /// 設定資料庫查詢: the same query on the settings database (CusSort).
    /// </summary>
    public class Scsql : Acsql
    {
        protected override string ConnectionString
        {
            get { return DBAccess.SettingsConnectionString; }
        }
    }
}
