using System;
using System.IO;
using DBAccess;
using Mono.Data.Sqlite;

namespace Tests
{
    /// <summary>
    /// A time-clock database and a settings database made from stubs/attendance.sql in a folder of
    /// their own: departments 1 (研發部: employees 1 to 5) and 2 (業務部: employee 6); every
    /// employee punches I, O, i and o on 2020-01-06 and I, O on 2020-01-08, nobody on 2020-01-07;
    /// employee 1 also just before and just after that period.
    /// </summary>
    internal sealed class TestDb
    {
        public const string Start = "2020/01/06 00:00:00", Stop = "2020/01/08 23:59:59";
        public static readonly string[] Names = { "王小明", "李大華", "陳美玲", "林志強", "張雅婷", "黃建國" };

        public readonly string Dir, Attendance, Settings;

        public TestDb()
        {
            Dir = Path.Combine(Path.GetTempPath(), "attendance-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            Attendance = Path.Combine(Dir, "att2000.mdb");
            Settings = Path.Combine(Dir, "Settings.mdb");
            string schema = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "attendance.sql"));
            Run(Settings, schema);
            Run(Attendance, schema);
            Run(Attendance, "insert into DEPARTMENTS values (1, '研發部'), (2, '業務部')");
            for (int u = 1; u <= 6; u++)
            {
                Run(Attendance, "insert into USERINFO values (@p0, @p1, @p2, @p3, @p4, @p5)", u, "B00" + u, "S" + u, Names[u - 1], "C" + u, u == 6 ? 2 : 1);
                Punch(u, "2020-01-06 08:0" + u + ":00", "I");
                Punch(u, "2020-01-06 12:00:00", "O");
                Punch(u, "2020-01-06 13:00:00", "i");
                Punch(u, "2020-01-06 17:3" + u + ":00", "o");
                Punch(u, "2020-01-08 08:1" + u + ":00", "I");
                Punch(u, "2020-01-08 17:0" + u + ":00", "O");
            }
            Punch(1, "2020-01-05 23:59:59", "I");
            Punch(1, "2020-01-09 00:00:00", "I");
        }

        /// <summary>Points DBAccess at these databases through the Access branch.</summary>
        public TestDb UseAccess()
        {
            DBAccess.DBAccess.UsingDataBase = Connection.DataBaseSelect.AccessDB;
            DBAccess.DBAccess.AcPath = Attendance;
            DBAccess.DBAccess.SettingsConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Settings;
            return this;
        }

        /// <summary>Gives employee 1 two I/O pairs on 2020-01-07, the day nobody punches.</summary>
        public void PunchTwoPairs()
        {
            Punch(1, "2020-01-07 08:00:00", "I");
            Punch(1, "2020-01-07 12:00:00", "O");
            Punch(1, "2020-01-07 13:00:00", "I");
            Punch(1, "2020-01-07 17:00:00", "O");
        }

        private void Punch(int user, string time, string type)
        {
            Run(Attendance, "insert into CHECKINOUT (USERID, CHECKTIME, CHECKTYPE, VERIFYCODE, SENSORID) values (@p0, @p1, @p2, 1, '101')", user, time, type);
        }

        /// <summary>Runs sql with its values bound to @p0, @p1, ...</summary>
        public static void Run(string file, string sql, params object[] values)
        {
            using (SqliteConnection conn = new SqliteConnection("Data Source=" + file))
            using (SqliteCommand cmd = new SqliteCommand(sql, conn))
            {
                conn.Open();
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, values[i]);
                cmd.ExecuteNonQuery();
            }
        }
    }
}
