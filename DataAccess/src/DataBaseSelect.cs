namespace Connection
{
    /// <summary>
    /// 資料庫種類
    /// </summary>
    public enum DataBaseSelect
    {
        AccessDB,
        MsSqlDb,
        /// <summary>
        /// Gedrp, GeUser and the query methods return null for these two.
        /// </summary>
        MySqlDB,
        OracleDB
    }
}
