namespace Attendance
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using Attendance.Properties;
    using Connection;
    using DataAccess;

    /// <summary>
    /// 主畫面: the connection settings, the department and employee lists, the period, a query
    /// into the grid, the export and the two help dialogs.
    /// </summary>
    public class Form1 : Form
    {
        private ComboBox comboBox1;
        private TextBox textBox1, textBox2, textBox3, textBox4, textBox5, textBox6, textBox7, textBox8;
        private Button button1, button2, button3, button4, button5;
        private ComboBox comboBox2, comboBox3, comboBox4;
        private DateTimePicker dateTimePicker1, dateTimePicker2;
        private CheckBox checkBox1;
        private Label label1;
        private DataGridView dataGridView1;
        private IContainer components = null;

        public Form1()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// comboBox1 and comboBox4 list enum names, which SaveSettings and button3_Click read back
        /// with Enum.Parse, so their items must stay equal to those names. Place's row 6 ends at 12
        /// + 6 * 28 + 22 = 202 pixels, and the grid starts just below it at 0xd0 (208).
        /// </summary>
        private void InitializeComponent()
        {
            this.comboBox1 = new ComboBox();
            this.button1 = new Button();
            this.textBox1 = new TextBox();
            this.textBox2 = new TextBox();
            this.textBox3 = new TextBox();
            this.textBox4 = new TextBox();
            this.textBox5 = new TextBox();
            this.textBox6 = new TextBox();
            this.comboBox2 = new ComboBox();
            this.comboBox3 = new ComboBox();
            this.dateTimePicker1 = new DateTimePicker();
            this.dateTimePicker2 = new DateTimePicker();
            this.checkBox1 = new CheckBox();
            this.button2 = new Button();
            this.comboBox4 = new ComboBox();
            this.textBox7 = new TextBox();
            this.textBox8 = new TextBox();
            this.button3 = new Button();
            this.button4 = new Button();
            this.button5 = new Button();
            this.label1 = new Label();
            this.dataGridView1 = new DataGridView();
            base.SuspendLayout();
            this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox1.Items.AddRange(new object[] { DataBaseSelect.AccessDB.ToString(), DataBaseSelect.MsSqlDb.ToString() });
            this.Place(this.comboBox1, "comboBox1", 0, 0, 120, "資料庫");
            this.Place(this.button1, "button1", 1, 0, 80, "連線");
            this.button1.Click += new EventHandler(this.button1_Click);
            this.Place(this.textBox1, "textBox1", 0, 1, 300, "Access 路徑");
            this.Place(this.textBox2, "textBox2", 2, 1, 120, "Access 密碼");
            this.textBox2.PasswordChar = '*';
            this.Place(this.textBox3, "textBox3", 0, 2, 120, "伺服器");
            this.Place(this.textBox4, "textBox4", 1, 2, 120, "資料庫名稱");
            this.Place(this.textBox5, "textBox5", 2, 2, 120, "帳號");
            this.Place(this.textBox6, "textBox6", 3, 2, 120, "密碼");
            this.textBox6.PasswordChar = '*';
            this.comboBox2.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Place(this.comboBox2, "comboBox2", 0, 3, 150, "部門");
            this.comboBox3.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Place(this.comboBox3, "comboBox3", 1, 3, 150, "員工");
            this.dateTimePicker1.Format = DateTimePickerFormat.Custom;
            this.dateTimePicker1.CustomFormat = "yyyy/MM/dd HH:mm:ss";
            this.Place(this.dateTimePicker1, "dateTimePicker1", 0, 4, 160, "開始時間");
            this.dateTimePicker2.Format = DateTimePickerFormat.Custom;
            this.dateTimePicker2.CustomFormat = "yyyy/MM/dd HH:mm:ss";
            this.Place(this.dateTimePicker2, "dateTimePicker2", 1, 4, 160, "結束時間");
            this.checkBox1.Text = "自訂欄位";
            this.Place(this.checkBox1, "checkBox1", 2, 4, 100, "");
            this.Place(this.button2, "button2", 3, 4, 80, "查詢");
            this.button2.Click += new EventHandler(this.button2_Click);
            this.comboBox4.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox4.Items.AddRange(Enum.GetNames(typeof(ExcelPaper.TemplateFile)));
            this.Place(this.comboBox4, "comboBox4", 0, 5, 80, "報表格式");
            this.Place(this.textBox7, "textBox7", 1, 5, 160, "範本檔");
            this.Place(this.textBox8, "textBox8", 2, 5, 160, "存檔路徑");
            this.Place(this.button3, "button3", 3, 5, 80, "匯出");
            this.button3.Click += new EventHandler(this.button3_Click);
            this.Place(this.button4, "button4", 0, 6, 100, "檔名說明");
            this.button4.Click += new EventHandler(this.button4_Click);
            this.Place(this.button5, "button5", 1, 6, 100, "時間設定說明");
            this.button5.Click += new EventHandler(this.button5_Click);
            this.Place(this.label1, "label1", 2, 6, 360, "");
            this.dataGridView1.Location = new Point(12, 0xd0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new Size(0x3c0, 0x130);
            this.dataGridView1.ReadOnly = true;
            base.Controls.Add(this.dataGridView1);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x3d8, 0x20c);
            base.Name = "Form1";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "出勤報表";
            base.Load += new EventHandler(this.Form1_Load);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Lays a control out in a grid of 240 x 28 cells, behind its caption.
        /// </summary>
        private void Place(Control control, string name, int col, int row, int width, string caption)
        {
            control.Name = name;
            // Controls sit 72 pixels right of their caption. For example, column 1, row 2 puts the
            // control at (324, 68) and its caption at (252, 71).
            control.Location = new Point(84 + col * 240, 12 + row * 28);
            control.Size = new Size(width, 22);
            if (control is Button)
            {
                control.Text = caption;
                // A button has no caption label, so it takes the caption column's x instead.
                control.Location = new Point(12 + col * 240, 12 + row * 28);
            }
            else
            {
                Label label = new Label();
                label.Text = caption;
                // The caption sits 3 pixels lower than its control. An empty caption still adds an
                // empty label.
                label.Location = new Point(12 + col * 240, 15 + row * 28);
                label.AutoSize = true;
                base.Controls.Add(label);
            }
            base.Controls.Add(control);
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            Settings s = Settings.Default;
            // An empty setting falls back to AccessDB.
            this.comboBox1.SelectedItem = s.UsingDataBase == "" ? DataBaseSelect.AccessDB.ToString() : s.UsingDataBase;
            this.textBox1.Text = s.AcPath;
            this.textBox2.Text = s.AcPw;
            this.textBox3.Text = s.MsServerName;
            this.textBox4.Text = s.MsDataBase;
            this.textBox5.Text = s.MsUser;
            this.textBox6.Text = s.MsPw;
            DateTime time;
            // A value that does not parse leaves the picker at its default.
            if (DateTime.TryParse(s.ReportStart, out time))
                this.dateTimePicker1.Value = time;
            if (DateTime.TryParse(s.ReportStop, out time))
                this.dateTimePicker2.Value = time;
            this.comboBox4.SelectedItem = s.ReportSelect == "" ? ExcelPaper.TemplateFile.tep1.ToString() : s.ReportSelect;
            // An empty setting points at Template.xlsx beside the executable.
            this.textBox7.Text = s.ExcelFileName == "" ? Path.Combine(Application.StartupPath, "Template.xlsx") : s.ExcelFileName;
            this.textBox8.Text = s.SavaPath;
        }

        /// <summary>
        /// 儲存設定: keeps the fields in the settings and hands the connection on to DBAccess.
        /// </summary>
        private void SaveSettings()
        {
            Settings s = Settings.Default;
            s.UsingDataBase = this.comboBox1.Text;
            s.AcPath = this.textBox1.Text;
            s.AcPw = this.textBox2.Text;
            s.MsServerName = this.textBox3.Text;
            s.MsDataBase = this.textBox4.Text;
            s.MsUser = this.textBox5.Text;
            s.MsPw = this.textBox6.Text;
            // The bounds are stored in the invariant yyyy/MM/dd HH:mm:ss form, which Form1_Load
            // parses back.
            s.ReportStart = this.dateTimePicker1.Value.ToDateTime();
            s.ReportStop = this.dateTimePicker2.Value.ToDateTime();
            s.ReportSelect = this.comboBox4.Text;
            s.ExcelFileName = this.textBox7.Text;
            s.SavaPath = this.textBox8.Text;
            // Settings are saved before Enum.Parse runs, so they are kept even when no database is
            // selected and the parse throws.
            s.Save();
            // Every query reads these statics, so each handler calls SaveSettings before it
            // queries or exports.
            DBAccess.DBAccess.UsingDataBase = (DataBaseSelect)Enum.Parse(typeof(DataBaseSelect), s.UsingDataBase);
            DBAccess.DBAccess.AcPath = s.AcPath;
            DBAccess.DBAccess.AcPw = s.AcPw;
            DBAccess.DBAccess.MsServerName = s.MsServerName;
            DBAccess.DBAccess.MsDataBase = s.MsDataBase;
            DBAccess.DBAccess.MsUser = s.MsUser;
            DBAccess.DBAccess.MsPw = s.MsPw;
            DBAccess.DBAccess.SettingsConnectionString = s.SettingsConnectionString;
        }

        /// <summary>
        /// A list for a ComboBox whose first entry, 全部, has the empty value.
        /// </summary>
        private static DataTable WithAll(DataTable dt, string value, string text)
        {
            DataTable list = new DataTable();
            list.Columns.Add("value");
            list.Columns.Add("text");
            list.Rows.Add("", "全部");
            // Gedrp and GeUser return null when they find no rows, and that leaves a list holding
            // only 全部.
            if (dt != null)
            {
                foreach (DataRow dr in dt.Rows)
                    list.Rows.Add(dr[value].ToString(), dr[text].ToString());
            }
            return list;
        }

        private static void Fill(ComboBox box, DataTable list)
        {
            // SelectedValue then returns the value column, which holds the id the queries filter
            // on.
            box.DisplayMember = "text";
            box.ValueMember = "value";
            box.DataSource = list;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                this.SaveSettings();
                Fill(this.comboBox2, WithAll(ExcelPaper.Gedrp(), "DEPTID", "DEPTNAME"));
                Fill(this.comboBox3, WithAll(ExcelPaper.GeUser(), "USERID", "Name"));
                this.label1.Text = "連線成功";
            }
            catch (Exception ex)
            {
                this.label1.Text = "連線失敗: " + ex.Message;
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            try
            {
                this.SaveSettings();
                // Before the lists are filled SelectedValue is null, and Convert.ToString turns
                // that into an empty string.
                string dep = Convert.ToString(this.comboBox2.SelectedValue);
                string user = Convert.ToString(this.comboBox3.SelectedValue);
                string start = this.dateTimePicker1.Value.ToDateTime();
                string stop = this.dateTimePicker2.Value.ToDateTime();
                DataTable dt;
                // An empty department, from 全部 or from a list not yet filled, goes to TimerUser,
                // which has no department or employee filter and ignores checkBox1.
                if (dep == "")
                    dt = ExcelPaper.TimerUser(start, stop);
                else if (this.checkBox1.Checked)
                    dt = ExcelPaper.GetCheckInOutSort(dep, user, start, stop);
                else
                    dt = ExcelPaper.GetCheckInOut(dep, user, start, stop);
                this.dataGridView1.DataSource = dt;
                // The query methods return null instead of an empty table, and that counts as 0
                // here.
                this.label1.Text = "查詢 " + (dt == null ? 0 : dt.Rows.Count) + " 筆";
            }
            catch (Exception ex)
            {
                this.label1.Text = "查詢失敗: " + ex.Message;
            }
        }

        private void button3_Click(object sender, EventArgs e)
        {
            this.SaveSettings();
            ExcelPaper.TemplateFile tf = (ExcelPaper.TemplateFile)Enum.Parse(typeof(ExcelPaper.TemplateFile), this.comboBox4.Text);
            string dep = Convert.ToString(this.comboBox2.SelectedValue);
            string user = Convert.ToString(this.comboBox3.SelectedValue);
            string start = this.dateTimePicker1.Value.ToDateTime();
            string stop = this.dateTimePicker2.Value.ToDateTime();
            int num;
            // The branch reads the database that SaveSettings has just set.
            if (DBAccess.DBAccess.UsingDataBase == DataBaseSelect.MsSqlDb)
                num = ExcelPaper.MsExportFile(tf, dep, user, start, stop, this.textBox7.Text, this.textBox8.Text);
            else
                num = ExcelPaper.ExportFile(tf, dep, user, start, stop, this.textBox7.Text, this.textBox8.Text);
            // -1 is the value the export methods return from their catch.
            this.label1.Text = num == -1 ? "匯出失敗" : "匯出 " + num + " 人";
        }

        private void button4_Click(object sender, EventArgs e)
        {
            new Explain().ShowDialog();
        }

        private void button5_Click(object sender, EventArgs e)
        {
            new Explain2().ShowDialog();
        }
    }
}
