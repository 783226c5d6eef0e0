/*
 * Builds a centered dialog that shows text loaded from the form's resources in a rich text box,
 * with a flat close button that ends it with DialogResult.OK.
 */
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Attendance
{
    public class Explain : Form
    {
        private RichTextBox richTextBox1;
        private Button button6;
        private IContainer components = null;
        public Explain()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // On the finalizer path (disposing false) the container is skipped, so only managed
            // cleanup touches other objects.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(Explain));
            this.richTextBox1 = new RichTextBox();
            this.button6 = new Button();
            base.SuspendLayout();
            this.richTextBox1.Location = new Point(12, 12);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new Size(0x166, 0x12b);
            this.richTextBox1.TabIndex = 0;
            this.richTextBox1.Text = manager.GetString("richTextBox1.Text");
            this.button6.BackColor = Color.Transparent;
            this.button6.BackgroundImage = (Image)manager.GetObject("button6.BackgroundImage");
            this.button6.DialogResult = DialogResult.OK;
            this.button6.FlatAppearance.BorderColor = Color.FromArgb(11, 0x87, 0xdf);
            this.button6.FlatAppearance.MouseDownBackColor = Color.FromArgb(11, 0x87, 0xdf);
            this.button6.FlatAppearance.MouseOverBackColor = Color.FromArgb(11, 0x87, 0xdf);
            this.button6.FlatStyle = FlatStyle.Flat;
            this.button6.Font = new Font("新細明體", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x88);
            this.button6.ForeColor = Color.White;
            this.button6.Location = new Point(0x113, 0x13d);
            this.button6.Name = "button6";
            this.button6.Size = new Size(0x5f, 0x26);
            this.button6.TabIndex = 30;
            this.button6.Text = "關閉";
            this.button6.UseVisualStyleBackColor = false;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x17e, 0x16f);
            base.Controls.Add(this.button6);
            base.Controls.Add(this.richTextBox1);
            base.Icon = (Icon)manager.GetObject("$this.Icon");
            base.Name = "Explain";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "檔名說明";
            base.ResumeLayout(false);
        }
    }
}
