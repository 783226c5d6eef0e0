using Connection;

namespace DBAccess
{
    /// <summary>
    /// 連線設定: the database in use and its connection state, filled in by the program's start
    /// from its settings.
    /// </summary>
    public static class DBAccess
    {
        public static DataBaseSelect UsingDataBase = DataBaseSelect.AccessDB;

        public static string AcPath = "";
        public static string AcPw = "";

        public static string MsServerName = "";
        public static string MsDataBase = "";
        public static string MsUser = "";
        public static string MsPw = "";

        /// <summary>
        /// 設定資料庫 (Settings.SettingsConnectionString)
        /// </summary>
        public static string SettingsConnectionString = "";
    }
}
