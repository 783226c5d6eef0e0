using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using DataAccess;
using Xunit;

namespace Tests
{
    /// <summary>ExcelPaper's jobs through the SQL Server branch (MsSql), against stubs/SqlServer.</summary>
    [Collection("DBAccess")]
    public class SqlServerTests : IDisposable
    {
        private readonly TestDb db = new TestDb().UseAccess();
        private readonly Process server;

        public SqlServerTests()
        {
            // Port 0 lets the system pick a free port. It is released so that the server can bind
            // it.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            // The path is quoted so that a temp folder containing spaces stays one argument.
            ProcessStartInfo start = new ProcessStartInfo("mono", "SqlServer.exe " + port + " \"" + db.Attendance + "\"");
            start.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            server = Process.Start(start);
            // Waiting for this line makes sure the server accepts connections before any query
            // runs.
            Assert.StartsWith("listening", server.StandardOutput.ReadLine());
            // Only the time-clock source changes here. SettingsConnectionString from UseAccess
            // still points at the settings file, where CusSort lives.
            DBAccess.DBAccess.UsingDataBase = Connection.DataBaseSelect.MsSqlDb;
            DBAccess.DBAccess.MsServerName = "127.0.0.1," + port;
            DBAccess.DBAccess.MsDataBase = "att2000";
            DBAccess.DBAccess.MsUser = "sa";
            DBAccess.DBAccess.MsPw = "sa";
        }

        public void Dispose()
        {
            // Waiting for the exit stops the server from outliving the test that started it.
            server.Kill();
            server.WaitForExit();
        }

        [Fact]
        public void GedrpAndGeUserListTheDepartmentsAndEmployees()
        {
            Assert.Equal(new[] { "研發部", "業務部" }, ExcelPaper.Gedrp().Rows.Cast<DataRow>().Select(r => r["DEPTNAME"].ToString()));
            Assert.Equal(TestDb.Names, ExcelPaper.GeUser().Rows.Cast<DataRow>().Select(r => r["Name"].ToString()));
        }

        [Fact]
        public void GetCheckInOutFiltersByDepartmentEmployeeAndInclusivePeriod()
        {
            Assert.Equal(30, ExcelPaper.GetCheckInOut("1", "", TestDb.Start, TestDb.Stop).Rows.Count);
            DataTable one = ExcelPaper.GetCheckInOut("1", "1", "2020/01/06 08:01:00", "2020/01/08 08:11:00");
            Assert.Equal(5, one.Rows.Count);
            // Punch times come back as DateTime. The first row is the punch at the inclusive lower
            // bound.
            Assert.Equal(new DateTime(2020, 1, 6, 8, 1, 0), one.Rows[0]["打卡時間"]);
            Assert.Equal("王小明", one.Rows[0]["員工姓名"]);
        }

        [Fact]
        public void GetCheckInOutSortAndTimerUserTakeCusSortColumnsFromTheSettingsDatabase()
        {
            Assert.Contains("DEPTNAME", ExcelPaper.GetCheckInOutSort("1", "1", TestDb.Start, TestDb.Stop).Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(36, ExcelPaper.TimerUser(TestDb.Start, TestDb.Stop).Rows.Count);
            // CusSort is written to the settings database, not to the one the server reads.
            TestDb.Run(db.Settings, "insert into CusSort values (2, 'CHECKTYPE'), (1, 'Name')");
            DataTable sorted = ExcelPaper.GetCheckInOutSort("1", "1", TestDb.Start, TestDb.Stop);
            Assert.Equal(new[] { "Name|1", "CHECKTYPE|2" }, sorted.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(6, sorted.Rows.Count);
            // CusSort changes the columns of TimerUser but not its row count.
            Assert.Equal(36, ExcelPaper.TimerUser(TestDb.Start, TestDb.Stop).Rows.Count);
        }

        [Theory]
        [InlineData(ExcelPaper.TemplateFile.tep1)]
        [InlineData(ExcelPaper.TemplateFile.tep2)]
        [InlineData(ExcelPaper.TemplateFile.tep3)]
        [InlineData(ExcelPaper.TemplateFile.tep4)]
        public void MsExportFileWritesEachLayout(ExcelPaper.TemplateFile tf)
        {
            string save = Path.Combine(db.Dir, "out");
            Assert.Equal(5, ExcelPaper.MsExportFile(tf, "1", "", TestDb.Start, TestDb.Stop, Sheets.Template, save));
            Sheets.AssertLayout(tf, save);
        }

        [Fact]
        public void MsExportFileTep2WritesADaysTwoPairsInTimeOrder()
        {
            db.PunchTwoPairs();
            Assert.Equal(1, ExcelPaper.MsExportFile(ExcelPaper.TemplateFile.tep2, "1", "1", TestDb.Start, TestDb.Stop, Sheets.Template, db.Dir));
            Sheets.AssertTwoPairs(db.Dir);
        }

        [Fact]
        public void AFailingQueryReachesTheCallerAsSqlException()
        {
            TestDb.Run(db.Attendance, "drop table DEPARTMENTS");
            // Gedrp lets the exception through, while MsExportFile turns it into -1.
            Assert.Contains("DEPARTMENTS", Assert.Throws<SqlException>(() => ExcelPaper.Gedrp()).Message);
            Assert.Equal(-1, ExcelPaper.MsExportFile(ExcelPaper.TemplateFile.tep3, "1", "", TestDb.Start, TestDb.Stop, Sheets.Template, db.Dir));
        }
    }
}
