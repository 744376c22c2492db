/*
 * Main window of the program: its one button opens a Ninshou dialog modally with this form as
 * owner, and it holds three public flags for other code to set and read.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Hyakunin
{
    public class FormMain : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Button buttonNinshou;

        public bool mSeikibanFlg;
        public bool mBanChangeFlgMain;
        public bool mBanChangeFlgACD;

        public FormMain()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.buttonNinshou = new Button();
            this.SuspendLayout();
            // 
            // buttonNinshou
            // 
            this.buttonNinshou.Location = new Point(12, 12);
            this.buttonNinshou.Name = "buttonNinshou";
            this.buttonNinshou.Size = new Size(100, 35);
            this.buttonNinshou.TabIndex = 0;
            this.buttonNinshou.Text = "認証情報";
            this.buttonNinshou.UseVisualStyleBackColor = true;
            this.buttonNinshou.Click += new EventHandler(this.buttonNinshou_Click);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(284, 161);
            this.Controls.Add(this.buttonNinshou);
            this.Name = "FormMain";
            this.Text = "Hyakunin";
            this.ResumeLayout(false);
        }

        private void buttonNinshou_Click(object sender, EventArgs e)
        {
            // ShowDialog returns only once the dialog closes, and the using block then disposes
            // it, because a modal form is not disposed when it closes.
            using (Ninshou ninshou = new Ninshou())
            {
                ninshou.ShowDialog(this);
            }
        }
    }
}
