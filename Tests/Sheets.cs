using System;
using System.IO;
using System.Linq;
using NPOI.SS.UserModel;
using DataAccess;
using Xunit;

namespace Tests
{
    /// <summary>Reads back what ExportFile and MsExportFile wrote for department 1 of TestDb.</summary>
    internal static class Sheets
    {
        /// <summary>
        /// The template is expected next to the test binaries.
        /// </summary>
        public static readonly string Template = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Template.xlsx");
        private static readonly string NL = Environment.NewLine;
        private static readonly string[] Days = { "01/06", "01/07", "01/08" };
        private static readonly string[] WeekDays = { "星期一", "星期二", "星期三" };

        public static ISheet Open(string file)
        {
            using (FileStream fs = File.OpenRead(file))
                return WorkbookFactory.Create(fs).GetSheetAt(0);
        }

        /// <summary>The text of the cell at row, col (from 1), "" when there is none.</summary>
        public static string Cell(ISheet sheet, int row, int col)
        {
            // Cell takes coordinates from 1, as Excel's Cells does, but NPOI counts from 0.
            IRow r = sheet.GetRow(row - 1);
            ICell c = r == null ? null : r.GetCell(col - 1);
            return c == null ? "" : c.StringCellValue;
        }

        public static void AssertLayout(ExcelPaper.TemplateFile tf, string dir)
        {
            switch (tf)
            {
                case ExcelPaper.TemplateFile.tep1:
                case ExcelPaper.TemplateFile.tep2:
                    // tep1 and tep2 write one file per employee: five for department 1.
                    Assert.Equal(5, Directory.GetFiles(dir).Length);
                    for (int u = 1; u <= 5; u++)
                    {
                        ISheet s = Open(Path.Combine(dir, TestDb.Names[u - 1] + "出缺勤紀錄.xlsx"));
                        Assert.Equal("2020/01/06 - 2020/01/08   " + TestDb.Names[u - 1] + "   出勤表", Cell(s, 1, 1));
                        // The day rows start at row 4 for tep1 and row 2 for tep2.
                        int top = tf == ExcelPaper.TemplateFile.tep1 ? 4 : 2;
                        for (int d = 0; d < 3; d++)
                            Assert.Equal(Days[d] + WeekDays[d], Cell(s, top + d, 1));
                        if (tf == ExcelPaper.TemplateFile.tep1)
                            AssertPunches(s, u, 4, 2);
                        else
                        {
                            // Each pair goes on a line ending with NL. For u = 1: "08:01-12:00",
                            // NL, "13:00-17:31", NL. The 01/07 row stays empty, and 01/08 has one
                            // pair.
                            Assert.Equal("08:0" + u + "-12:00" + NL + "13:00-17:3" + u + NL, Cell(s, 2, 2));
                            Assert.Equal("", Cell(s, 3, 2));
                            Assert.Equal("08:1" + u + "-17:0" + u + NL, Cell(s, 4, 2));
                        }
                    }
                    break;
                case ExcelPaper.TemplateFile.tep3:
                    {
                        ISheet s = Open(Path.Combine(dir, "出勤表.xlsx"));
                        Assert.Equal("2020/01/06 - 2020/01/08     出勤表", Cell(s, 1, 1));
                        Assert.Equal("A1:K1", s.GetMergedRegion(0).FormatAsString());
                        for (int d = 0; d < 3; d++)
                            Assert.Equal(Days[d] + NL + WeekDays[d], Cell(s, 3 + d, 1));
                        // The employee columns are not assumed to be in any order: User reads
                        // which employee is in each column from its header.
                        for (int col = 2; col <= 6; col++)
                        {
                            int u = User(Cell(s, 2, col));
                            Assert.Equal("08:0" + u + "-12:00" + NL + "13:00-17:3" + u + NL, Cell(s, 3, col));
                            Assert.Equal("", Cell(s, 4, col));
                            Assert.Equal("08:1" + u + "-17:0" + u + NL, Cell(s, 5, col));
                        }
                        // There is no sixth column, because employee 6 is in department 2.
                        Assert.Equal("", Cell(s, 2, 7));
                    }
                    break;
                case ExcelPaper.TemplateFile.tep4:
                    {
                        ISheet s = Open(Path.Combine(dir, "出勤表.xlsx"));
                        // Five employees: bands 0 and 1 hold two each, band 2 one, each band
                        // day_count + 4 = 6 rows: header, labels, then the three days.
                        for (int k = 0; k < 5; k++)
                        {
                            // For example, k = 3 gives header row 2 + 1 * 6 = 8 and left = 7, so
                            // the band uses columns 8 to 14.
                            int header = 2 + k / 2 * 6, left = k % 2 * 7;
                            int u = User(Cell(s, header, 1 + left));
                            Assert.Equal(new[] { "上午", "上午", "下午", "下午", "20:00", "22:00" },
                                Enumerable.Range(2 + left, 6).Select(c => Cell(s, header + 1, c)));
                            for (int d = 0; d < 3; d++)
                                Assert.Equal(Days[d] + NL + WeekDays[d], Cell(s, header + 2 + d, 1 + left));
                            AssertPunches(s, u, header + 2, 2 + left);
                        }
                        // Band 2 at row 14 holds only one employee, so its right half stays empty.
                        Assert.Equal("", Cell(s, 14, 8));
                    }
                    break;
            }
        }

        /// <summary>tep2's cell for employee 1 on 2020-01-07 after TestDb.PunchTwoPairs: each pair on a line.</summary>
        public static void AssertTwoPairs(string dir)
        {
            Assert.Equal("08:00-12:00" + NL + "13:00-17:00" + NL, Cell(Open(Path.Combine(dir, TestDb.Names[0] + "出缺勤紀錄.xlsx")), 3, 2));
        }

        /// <summary>tep1's slots, also tep4's: I in two cells, O in two, then i, then o.</summary>
        private static void AssertPunches(ISheet s, int u, int row, int col)
        {
            Assert.Equal(new[] { "08:0" + u, "08:0" + u, "12:00", "12:00", "13:00", "17:3" + u },
                Enumerable.Range(col, 6).Select(c => Cell(s, row, c)));
            // Nobody punches on 01/07.
            Assert.Equal(Enumerable.Repeat("", 6), Enumerable.Range(col, 6).Select(c => Cell(s, row + 1, c)));
            Assert.Equal(new[] { "08:1" + u, "08:1" + u, "17:0" + u, "17:0" + u, "", "" },
                Enumerable.Range(col, 6).Select(c => Cell(s, row + 2, c)));
        }

        /// <summary>The employee named on the last line of a header cell "dept / badge / name".</summary>
        private static int User(string header)
        {
            string[] lines = header.Split(new[] { NL }, StringSplitOptions.None);
            Assert.Equal(3, lines.Length);
            Assert.Equal("研發部", lines[0]);
            // An unknown name gives IndexOf -1, so u is 0 and the badge check against "B000"
            // fails.
            int u = Array.IndexOf(TestDb.Names, lines[2]) + 1;
            Assert.Equal("B00" + u, lines[1]);
            return u;
        }
    }
}
