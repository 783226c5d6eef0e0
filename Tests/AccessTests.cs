using System;
using System.Data;
using System.IO;
using System.Linq;
using DataAccess;
using NPOI.SS.UserModel;
using Xunit;

namespace Tests
{
    /// <summary>ExcelPaper's jobs through the Access branch (Acsql, Scsql and the OleDb stand-in).</summary>
    [Collection("DBAccess")]
    public class AccessTests
    {
        /// <summary>
        /// UseAccess sets DBAccess's static settings, and the DBAccess collection keeps the classes
        /// that do so from running at the same time. Each test gets new databases in a folder of
        /// its own.
        /// </summary>
        private readonly TestDb db = new TestDb().UseAccess();

        [Fact]
        public void GedrpAndGeUserListTheDepartmentsAndEmployees()
        {
            DataTable dep = ExcelPaper.Gedrp();
            Assert.Equal(new[] { "研發部", "業務部" }, dep.Rows.Cast<DataRow>().Select(r => r["DEPTNAME"].ToString()));
            DataTable users = ExcelPaper.GeUser();
            Assert.Equal(TestDb.Names, users.Rows.Cast<DataRow>().Select(r => r["Name"].ToString()));
        }

        [Fact]
        public void GetCheckInOutFiltersByDepartmentEmployeeAndInclusivePeriod()
        {
            // 30 is five employees with six punches each. Employee 1's punches on 01/05 and 01/09
            // fall outside the period. Department 2 has only employee 6, with six punches.
            Assert.Equal(30, ExcelPaper.GetCheckInOut("1", "", TestDb.Start, TestDb.Stop).Rows.Count);
            Assert.Equal(6, ExcelPaper.GetCheckInOut("2", "", TestDb.Start, TestDb.Stop).Rows.Count);
            DataTable one = ExcelPaper.GetCheckInOut("1", "2", TestDb.Start, TestDb.Stop);
            Assert.Equal(6, one.Rows.Count);
            Assert.All(one.Rows.Cast<DataRow>(), r => Assert.Equal("李大華", r["員工姓名"]));
            // Both bounds fall on a punch of employee 1 and both are kept.
            Assert.Equal(5, ExcelPaper.GetCheckInOut("1", "1", "2020/01/06 08:01:00", "2020/01/08 08:11:00").Rows.Count);
            // Nobody punches on 2020-01-07, and an empty result comes back as null rather than as
            // an empty table.
            Assert.Null(ExcelPaper.GetCheckInOut("1", "1", "2020/01/07 00:00:00", "2020/01/07 23:59:59"));
        }

        [Fact]
        public void GetCheckInOutSortTakesCusSortColumnsInIdOrderElseAll()
        {
            DataTable all = ExcelPaper.GetCheckInOutSort("1", "1", TestDb.Start, TestDb.Stop);
            Assert.Equal(6, all.Rows.Count);
            Assert.Contains("DEPTNAME", all.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            // Ids are inserted out of order. The columns follow the ids, and each name gets "|id"
            // appended.
            TestDb.Run(db.Settings, "insert into CusSort values (3, 'VERIFYCODE'), (1, 'Name'), (2, 'CHECKTIME')");
            DataTable sorted = ExcelPaper.GetCheckInOutSort("1", "1", TestDb.Start, TestDb.Stop);
            Assert.Equal(new[] { "Name|1", "CHECKTIME|2", "VERIFYCODE|3" }, sorted.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(6, sorted.Rows.Count);
        }

        [Fact]
        public void TimerUserReturnsEveryPunchOfThePeriod()
        {
            // 36 is six employees with six punches each, from every department.
            Assert.Equal(36, ExcelPaper.TimerUser(TestDb.Start, TestDb.Stop).Rows.Count);
            TestDb.Run(db.Settings, "insert into CusSort values (1, 'Name')");
            Assert.Equal(new[] { "Name|1" }, ExcelPaper.TimerUser(TestDb.Start, TestDb.Stop).Columns.Cast<DataColumn>().Select(c => c.ColumnName));
        }

        [Theory]
        [InlineData(ExcelPaper.TemplateFile.tep1)]
        [InlineData(ExcelPaper.TemplateFile.tep2)]
        [InlineData(ExcelPaper.TemplateFile.tep3)]
        [InlineData(ExcelPaper.TemplateFile.tep4)]
        public void ExportFileWritesEachLayout(ExcelPaper.TemplateFile tf)
        {
            string save = Path.Combine(db.Dir, "out");
            // The return value is the number of employees exported: the five of department 1.
            Assert.Equal(5, ExcelPaper.ExportFile(tf, "1", "", TestDb.Start, TestDb.Stop, Sheets.Template, save));
            Sheets.AssertLayout(tf, save);
        }

        [Fact]
        public void ExportFileTep2WritesADaysTwoPairsInTimeOrder()
        {
            db.PunchTwoPairs();
            Assert.Equal(1, ExcelPaper.ExportFile(ExcelPaper.TemplateFile.tep2, "1", "1", TestDb.Start, TestDb.Stop, Sheets.Template, db.Dir));
            Sheets.AssertTwoPairs(db.Dir);
        }

        [Fact]
        public void ExportFileReturnsMinusOneOnABadStartTime()
        {
            // A start time in another form gives -1 rather than an exception.
            Assert.Equal(-1, ExcelPaper.ExportFile(ExcelPaper.TemplateFile.tep1, "1", "", "2020-01-06", TestDb.Stop, Sheets.Template, db.Dir));
        }
    }
}
