using System.Linq;
using System.Windows.Forms;
using Attendance;
using DataAccess;
using Xunit;

namespace Tests
{
    public class DialogTests
    {
        [Fact]
        public void ExplainShowsTheFileNamesFromItsResources()
        {
            using (Explain form = new Explain())
            {
                RichTextBox text = form.Controls.OfType<RichTextBox>().Single();
                Assert.Contains("出缺勤紀錄", text.Text);
                Assert.Contains("出勤表", text.Text);
                Assert.Equal(DialogResult.OK, form.Controls.OfType<Button>().Single().DialogResult);
            }
        }

        [Fact]
        public void Explain2SetsItsTextAtLoadAndItsButtonClosesIt()
        {
            using (Explain2 form = new Explain2())
            {
                RichTextBox text = form.Controls.OfType<RichTextBox>().Single();
                // The text is set in Load, which only Show raises.
                Assert.Equal("", text.Text);
                form.Show();
                Assert.StartsWith("時間設定說明", text.Text);
                form.Controls.OfType<Button>().Single().PerformClick();
                Assert.False(form.Visible);
            }
        }

        [Fact]
        public void WeekNamesEachEnglishDayInChineseAndNothingElse()
        {
            Assert.Equal("星期日", ExcelPaper.Week("Sunday"));
            Assert.Equal("星期三", ExcelPaper.Week("Wednesday"));
            Assert.Equal("星期六", ExcelPaper.Week("Saturday"));
            // The match is case-sensitive, and an unknown name gives "".
            Assert.Equal("", ExcelPaper.Week("sunday"));
        }
    }
}
