/*
 * Shows a fixed block of text in a rich text box, with one button that closes the form. The
 * constructor builds and lays out the controls, then the Load handler fills the text box before
 * the form first appears.
 */
namespace Attendance
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Resources;

    public class Explain2 : Form
    {
        private Button button6;
        private RichTextBox richTextBox1;
        private IContainer components = null;

        public Explain2()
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

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Explain2));
            this.button6 = new Button();
            this.richTextBox1 = new RichTextBox();
            base.SuspendLayout();
            this.button6.BackColor = Color.Transparent;
            this.button6.BackgroundImage = (Image)resources.GetObject("button6.BackgroundImage");
            this.button6.DialogResult = DialogResult.OK;
            this.button6.FlatAppearance.BorderColor = Color.FromArgb(11, 0x87, 0xdf);
            this.button6.FlatAppearance.MouseDownBackColor = Color.FromArgb(11, 0x87, 0xdf);
            this.button6.FlatAppearance.MouseOverBackColor = Color.FromArgb(11, 0x87, 0xdf);
            this.button6.FlatStyle = FlatStyle.Flat;
            this.button6.Font = new Font("新細明體", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x88);
            this.button6.ForeColor = Color.White;
            this.button6.Location = new Point(0xb1, 0x10a);
            this.button6.Name = "button6";
            this.button6.Size = new Size(0x5f, 0x26);
            this.button6.TabIndex = 0x1f;
            this.button6.Text = "關閉";
            this.button6.UseVisualStyleBackColor = false;
            this.button6.Click += new EventHandler(this.button6_Click);
            this.richTextBox1.Location = new Point(12, 12);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new Size(0x104, 0xf8);
            this.richTextBox1.TabIndex = 32;
            this.richTextBox1.Text = "";
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x11c, 0x13c);
            base.Controls.Add(this.richTextBox1);
            base.Controls.Add(this.button6);
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.Name = "Explain2";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "時間設定說明";
            base.Load += new EventHandler(this.Explain2_Load);
            base.ResumeLayout(false);
        }

        private void button6_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void Explain2_Load(object sender, EventArgs e)
        {
            // Overwrites the empty text set in InitializeComponent on each load; ReadOnly is never
            // set, so the user can edit the box.
            this.richTextBox1.Text = "時間設定說明:\r\n                                          天數為          ";
        }
    }
}
