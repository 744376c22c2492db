/*
 * Shows a dialog where the user types a five-part license key, one segment per text box, and
 * checks it against a fixed key. On load it reads the stored segments from application settings
 * and shows either the trial label or the full-version label. The check button compares the boxes,
 * sets flags on the owning main form, and saves the typed segments back to settings, so the next
 * load reflects that result. Each box passes focus forward once it holds five characters. Button
 * and picture images are loaded from disk in Load and released in Dispose.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Hyakunin
{
    public class Ninshou : Form
    {
        private System.ComponentModel.IContainer components = null;
        private TextBox textBoxNinshou1;
        private TextBox textBoxNinshou2;
        private TextBox textBoxNinshou3;
        private TextBox textBoxNinshou4;
        private TextBox textBoxNinshou5;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Button buttonNinshouExec;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private Label labelSiyouban;
        private Label label5;
        private Label labelSeikiban;
        private PictureBox pictureBoxRenraTec;
        private Button buttonClose;

        /// <summary>
        /// Absolute folder paths, resolved against the process's current directory when the form is
        /// constructed.
        /// </summary>
        string mImageCommonFolderHeadString = System.IO.Path.GetFullPath("Image/Common/");
        string mImageNinshouFolderHeadString = System.IO.Path.GetFullPath("Image/Ninshou/");

        public Ninshou()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The images assigned in Ninshou_Load are not tracked by components, so they are
            // disposed here; Image.FromFile keeps the file locked until the image is disposed.
            if (disposing)
            {
                pictureBoxRenraTec.BackgroundImage?.Dispose();
                buttonNinshouExec.BackgroundImage?.Dispose();
                buttonClose.BackgroundImage?.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Ninshou));
            this.textBoxNinshou1 = new TextBox();
            this.textBoxNinshou2 = new TextBox();
            this.textBoxNinshou3 = new TextBox();
            this.textBoxNinshou4 = new TextBox();
            this.textBoxNinshou5 = new TextBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.buttonNinshouExec = new Button();
            this.groupBox1 = new GroupBox();
            this.groupBox2 = new GroupBox();
            this.labelSeikiban = new Label();
            this.labelSiyouban = new Label();
            this.label5 = new Label();
            this.pictureBoxRenraTec = new PictureBox();
            this.buttonClose = new Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRenraTec)).BeginInit();
            this.SuspendLayout();
            // 
            // textBoxNinshou1
            // 
            this.textBoxNinshou1.ImeMode = ImeMode.Disable;
            this.textBoxNinshou1.Location = new Point(9, 33);
            this.textBoxNinshou1.MaxLength = 5;
            this.textBoxNinshou1.Name = "textBoxNinshou1";
            this.textBoxNinshou1.Size = new Size(60, 19);
            this.textBoxNinshou1.TabIndex = 1;
            this.textBoxNinshou1.TextChanged += new EventHandler(this.textBoxNinshou1_TextChanged);
            // 
            // textBoxNinshou2
            // 
            this.textBoxNinshou2.ImeMode = ImeMode.Disable;
            this.textBoxNinshou2.Location = new Point(92, 33);
            this.textBoxNinshou2.MaxLength = 5;
            this.textBoxNinshou2.Name = "textBoxNinshou2";
            this.textBoxNinshou2.Size = new Size(60, 19);
            this.textBoxNinshou2.TabIndex = 2;
            this.textBoxNinshou2.TextChanged += new EventHandler(this.textBoxNinshou2_TextChanged);
            // 
            // textBoxNinshou3
            // 
            this.textBoxNinshou3.ImeMode = ImeMode.Disable;
            this.textBoxNinshou3.Location = new Point(175, 33);
            this.textBoxNinshou3.MaxLength = 5;
            this.textBoxNinshou3.Name = "textBoxNinshou3";
            this.textBoxNinshou3.Size = new Size(60, 19);
            this.textBoxNinshou3.TabIndex = 3;
            this.textBoxNinshou3.TextChanged += new EventHandler(this.textBoxNinshou3_TextChanged);
            // 
            // textBoxNinshou4
            // 
            this.textBoxNinshou4.ImeMode = ImeMode.Disable;
            this.textBoxNinshou4.Location = new Point(258, 33);
            this.textBoxNinshou4.MaxLength = 5;
            this.textBoxNinshou4.Name = "textBoxNinshou4";
            this.textBoxNinshou4.Size = new Size(60, 19);
            this.textBoxNinshou4.TabIndex = 4;
            this.textBoxNinshou4.TextChanged += new EventHandler(this.textBoxNinshou4_TextChanged);
            // 
            // textBoxNinshou5
            // 
            this.textBoxNinshou5.ImeMode = ImeMode.Disable;
            this.textBoxNinshou5.Location = new Point(339, 33);
            this.textBoxNinshou5.MaxLength = 5;
            this.textBoxNinshou5.Name = "textBoxNinshou5";
            this.textBoxNinshou5.Size = new Size(60, 19);
            this.textBoxNinshou5.TabIndex = 5;
            this.textBoxNinshou5.TextChanged += new EventHandler(this.textBoxNinshou5_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(158, 36);
            this.label1.Name = "label1";
            this.label1.Size = new Size(11, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "-";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(75, 36);
            this.label2.Name = "label2";
            this.label2.Size = new Size(11, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "-";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(241, 36);
            this.label3.Name = "label3";
            this.label3.Size = new Size(11, 12);
            this.label3.TabIndex = 1;
            this.label3.Text = "-";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(322, 36);
            this.label4.Name = "label4";
            this.label4.Size = new Size(11, 12);
            this.label4.TabIndex = 1;
            this.label4.Text = "-";
            // 
            // buttonNinshouExec
            // 
            this.buttonNinshouExec.BackColor = Color.Transparent;
            this.buttonNinshouExec.Cursor = Cursors.Hand;
            this.buttonNinshouExec.Location = new Point(187, 139);
            this.buttonNinshouExec.Name = "buttonNinshouExec";
            this.buttonNinshouExec.Size = new Size(100, 35);
            this.buttonNinshouExec.TabIndex = 6;
            this.buttonNinshouExec.UseVisualStyleBackColor = false;
            this.buttonNinshouExec.Click += new EventHandler(this.buttonNinshouExec_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.textBoxNinshou3);
            this.groupBox1.Controls.Add(this.textBoxNinshou1);
            this.groupBox1.Controls.Add(this.textBoxNinshou2);
            this.groupBox1.Controls.Add(this.textBoxNinshou4);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.textBoxNinshou5);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new Point(12, 56);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(408, 72);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "ライセンスキー（パスワード）";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.labelSeikiban);
            this.groupBox2.Controls.Add(this.labelSiyouban);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Location = new Point(12, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(408, 38);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "認証の状態";
            // 
            // labelSeikiban
            // 
            this.labelSeikiban.AutoSize = true;
            this.labelSeikiban.ForeColor = Color.FromArgb(0, 192, 0);
            this.labelSeikiban.Location = new Point(122, 20);
            this.labelSeikiban.Name = "labelSeikiban";
            this.labelSeikiban.Size = new Size(168, 12);
            this.labelSeikiban.TabIndex = 2;
            this.labelSeikiban.Text = "正規版\u3000：\u3000認証が完了しています";
            this.labelSeikiban.Visible = false;
            // 
            // labelSiyouban
            // 
            this.labelSiyouban.AutoSize = true;
            this.labelSiyouban.ForeColor = Color.Red;
            this.labelSiyouban.Location = new Point(109, 20);
            this.labelSiyouban.Name = "labelSiyouban";
            this.labelSiyouban.Size = new Size(196, 12);
            this.labelSiyouban.TabIndex = 1;
            this.labelSiyouban.Text = "試用版\u3000：\u3000まだ認証が完了していません";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(22, 20);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0, 12);
            this.label5.TabIndex = 0;
            // 
            // pictureBoxRenraTec
            // 
            this.pictureBoxRenraTec.Location = new Point(12, 134);
            this.pictureBoxRenraTec.Name = "pictureBoxRenraTec";
            this.pictureBoxRenraTec.Size = new Size(150, 40);
            this.pictureBoxRenraTec.TabIndex = 7;
            this.pictureBoxRenraTec.TabStop = false;
            // 
            // buttonClose
            // 
            this.buttonClose.BackColor = Color.Transparent;
            this.buttonClose.Cursor = Cursors.Hand;
            this.buttonClose.Location = new Point(311, 139);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(100, 35);
            this.buttonClose.TabIndex = 6;
            this.buttonClose.UseVisualStyleBackColor = false;
            this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
            // 
            // Ninshou
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Khaki;
            this.ClientSize = new Size(432, 186);
            this.Controls.Add(this.pictureBoxRenraTec);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonNinshouExec);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new Size(440, 220);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(440, 220);
            this.Name = "Ninshou";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "認証情報";
            this.Load += new EventHandler(this.Ninshou_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRenraTec)).EndInit();
            this.ResumeLayout(false);
        }

        private void Ninshou_Load(object sender, EventArgs e)
        {
            // Image.FromFile throws if a file is missing, so these three files must exist under
            // the image folders.
            pictureBoxRenraTec.BackgroundImage = Image.FromFile(mImageCommonFolderHeadString + "renraTec.jpg");
            buttonNinshouExec.BackgroundImage = Image.FromFile(mImageNinshouFolderHeadString + "ninshou.jpg");
            buttonClose.BackgroundImage = Image.FromFile(mImageCommonFolderHeadString + "close.jpg");

            // Stored segments are trimmed before comparison, so surrounding whitespace in settings
            // does not matter; Ninshou must hold at least five entries or the indexing throws.
            if (Hyakunin.Properties.Settings.Default.Ninshou[0].Trim() == "R1102" &&
                Hyakunin.Properties.Settings.Default.Ninshou[1].Trim() == "C6303" &&
                Hyakunin.Properties.Settings.Default.Ninshou[2].Trim() == "D4510" &&
                Hyakunin.Properties.Settings.Default.Ninshou[3].Trim() == "J2723" &&
                Hyakunin.Properties.Settings.Default.Ninshou[4].Trim() == "W5398")
            {
                labelSiyouban.Visible = false;
                labelSeikiban.Visible = true;
            }
            else
            {
                labelSiyouban.Visible = true;
                labelSeikiban.Visible = false;
            }

            textBoxNinshou1.Focus();
        }

        /// <summary>
        /// Hides both status labels first, then shows exactly one of them depending on the match.
        /// </summary>
        private void buttonNinshouExec_Click(object sender, EventArgs e)
        {
            labelSeikiban.Visible = false;
            labelSiyouban.Visible = false;

            // Owner must be set to a FormMain; otherwise the cast throws or the flag assignments
            // below fail on null.
            FormMain fromMain = (FormMain)this.Owner;
            // Box text is compared as typed, without trimming, while the copy saved below is
            // trimmed.
            if (textBoxNinshou1.Text == "R1102" &&
                textBoxNinshou2.Text == "C6303" &&
                textBoxNinshou3.Text == "D4510" &&
                textBoxNinshou4.Text == "J2723" &&
                textBoxNinshou5.Text == "W5398")
            {
                labelSeikiban.Visible = true;
                fromMain.mSeikibanFlg = true;
            }
            else
            {
                labelSiyouban.Visible = true;
                fromMain.mSeikibanFlg = false;
            }
            // Both change flags are raised whether or not the key matched.
            fromMain.mBanChangeFlgMain = true;
            fromMain.mBanChangeFlgACD = true;

            // The typed segments are saved even when they do not match, replacing any key stored
            // earlier.
            Hyakunin.Properties.Settings.Default.Ninshou[0] = textBoxNinshou1.Text.Trim();
            Hyakunin.Properties.Settings.Default.Ninshou[1] = textBoxNinshou2.Text.Trim();
            Hyakunin.Properties.Settings.Default.Ninshou[2] = textBoxNinshou3.Text.Trim();
            Hyakunin.Properties.Settings.Default.Ninshou[3] = textBoxNinshou4.Text.Trim();
            Hyakunin.Properties.Settings.Default.Ninshou[4] = textBoxNinshou5.Text.Trim();
            Hyakunin.Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Moves focus on once five characters are present; MaxLength 5 keeps typing from going
        /// past that.
        /// </summary>
        private void textBoxNinshou1_TextChanged(object sender, EventArgs e)
        {
            if (textBoxNinshou1.Text.Length == 5)
            {
                this.textBoxNinshou2.Focus();
            }
        }

        private void textBoxNinshou2_TextChanged(object sender, EventArgs e)
        {
            if (textBoxNinshou2.Text.Length == 5)
            {
                this.textBoxNinshou3.Focus();
            }
        }

        private void textBoxNinshou3_TextChanged(object sender, EventArgs e)
        {
            if (textBoxNinshou3.Text.Length == 5)
            {
                this.textBoxNinshou4.Focus();
            }
        }

        private void textBoxNinshou4_TextChanged(object sender, EventArgs e)
        {
            if (textBoxNinshou4.Text.Length == 5)
            {
                this.textBoxNinshou5.Focus();
            }
        }

        /// <summary>
        /// The last box hands focus to the check button, so a single key press can trigger the
        /// check.
        /// </summary>
        private void textBoxNinshou5_TextChanged(object sender, EventArgs e)
        {
            if (textBoxNinshou5.Text.Length == 5)
            {
                this.buttonNinshouExec.Focus();
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
