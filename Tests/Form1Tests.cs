using System;
using System.IO;
using System.Windows.Forms;
using Attendance;
using Xunit;

namespace Tests
{
    [Collection("DBAccess")]
    public class Form1Tests
    {
        [Fact]
        public void ConnectFillsTheListsAndExportWritesTheChosenDepartment()
        {
            // No UseAccess here: the form has to pick the database from comboBox1 and textBox1.
            TestDb db = new TestDb();
            using (Form1 form = new Form1())
            {
                form.Show();
                Get<ComboBox>(form, "comboBox1").SelectedItem = "AccessDB";
                Get<TextBox>(form, "textBox1").Text = db.Attendance;
                Get<Button>(form, "button1").PerformClick();
                ComboBox dep = Get<ComboBox>(form, "comboBox2");
                // These are one more than the two departments and one more than the six employees.
                Assert.Equal(3, dep.Items.Count);
                Assert.Equal(7, Get<ComboBox>(form, "comboBox3").Items.Count);
                dep.SelectedValue = "2";
                Get<DateTimePicker>(form, "dateTimePicker1").Value = new DateTime(2020, 1, 6);
                // The stop time is 23:59:59 so that the 01/08 punches fall inside the period.
                Get<DateTimePicker>(form, "dateTimePicker2").Value = new DateTime(2020, 1, 8, 23, 59, 59);
                Get<ComboBox>(form, "comboBox4").SelectedItem = "tep3";
                Get<TextBox>(form, "textBox7").Text = Sheets.Template;
                Get<TextBox>(form, "textBox8").Text = db.Dir;
                Get<Button>(form, "button3").PerformClick();
                // Department 2 has only employee 6 (黃建國, B006).
                Assert.Equal("匯出 1 人", Get<Label>(form, "label1").Text);
                Assert.Equal("業務部" + Environment.NewLine + "B006" + Environment.NewLine + "黃建國",
                    Sheets.Cell(Sheets.Open(Path.Combine(db.Dir, "出勤表.xlsx")), 2, 2));
            }
        }

        private static T Get<T>(Form form, string name) where T : Control
        {
            // The search includes nested controls. A missing name throws here rather than giving
            // null.
            return (T)form.Controls.Find(name, true)[0];
        }
    }
}
