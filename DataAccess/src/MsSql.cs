using System.Data;
using System.Data.SqlClient;

namespace DBAccess
{
    /// <summary>
    /// SQL Server 查詢: Dt holds the result of the last query.
    /// </summary>
    public class MsSql
    {
        public DataTable Dt = new DataTable();

        public MsSql()
        {
        }

        public MsSql(string sql)
        {
            GetData(sql);
        }

        public void GetData(string sql)
        {
            SqlConnectionStringBuilder cs = new SqlConnectionStringBuilder();
            cs.DataSource = DBAccess.MsServerName;
            cs.InitialCatalog = DBAccess.MsDataBase;
            cs.UserID = DBAccess.MsUser;
            cs.Password = DBAccess.MsPw;
            // A fresh table on each call, so Dt never mixes rows from two queries.
            Dt = new DataTable();
            using (SqlConnection conn = new SqlConnection(cs.ConnectionString))
            {
                SqlDataAdapter da = new SqlDataAdapter(sql, conn);
                // Fill opens and closes the connection itself. A failing query reaches the caller
                // as SqlException.
                da.Fill(Dt);
            }
        }
    }
}
