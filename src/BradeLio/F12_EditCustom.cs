/*
 * Dialog for editing one song's title, artist, volume ratio and file path. The caller fills the
 * properties, which read and write the controls directly, places the form with FLeft and FTop,
 * shows it modally and reads the properties back. 更新 closes it with OK, and 戻る or Esc closes it
 * with Cancel, through their DialogResult values and CancelButton.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace BradeLio {
    public class F12_EditCustom : Form {

        private Label lblTitle;
        private Label lblArtist;
        private Label lblRatio;
        private Label lblFile;
        private TextBox txtTitle;
        private TextBox txtArtist;
        private NumericUpDown nudRatio;
        private TextBox txtFile;
        private Button btnFile;
        private Button btnUpdate;
        private Button btnBack;
        private OpenFileDialog openDlg;

        public F12_EditCustom() {
            InitializeComponent();
        }

        public string Title {
            get { return txtTitle.Text; }
            set { txtTitle.Text = value; }
        }

        public string Artist {
            get { return txtArtist.Text; }
            set { txtArtist.Text = value; }
        }

        /// <summary>
        /// NumericUpDown throws ArgumentOutOfRangeException for a value outside 0.1 to 9.9, so a
        /// ratio from elsewhere must be in that range before it is set here.
        /// </summary>
        public decimal Ratio {
            get { return nudRatio.Value; }
            set { nudRatio.Value = value; }
        }

        public string SFile {
            get { return txtFile.Text; }
            set { txtFile.Text = value; }
        }

        /// <summary>
        /// Only a setter; the position counts because StartPosition is Manual.
        /// </summary>
        public int FLeft {
            set { this.Left = value; }
        }

        public int FTop {
            set { this.Top = value; }
        }

        #region デザイナ

        private void InitializeComponent() {
            this.lblTitle = new Label();
            this.lblArtist = new Label();
            this.lblRatio = new Label();
            this.lblFile = new Label();
            this.txtTitle = new TextBox();
            this.txtArtist = new TextBox();
            this.nudRatio = new NumericUpDown();
            this.txtFile = new TextBox();
            this.btnFile = new Button();
            this.btnUpdate = new Button();
            this.btnBack = new Button();
            this.openDlg = new OpenFileDialog();
            ((ISupportInitialize)this.nudRatio).BeginInit();
            this.SuspendLayout();
            //
            // lblTitle
            //
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new Point(14, 17);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Text = "タイトル";
            //
            // lblArtist
            //
            this.lblArtist.AutoSize = true;
            this.lblArtist.Location = new Point(14, 50);
            this.lblArtist.Name = "lblArtist";
            this.lblArtist.Text = "アーティスト";
            //
            // lblRatio
            //
            this.lblRatio.AutoSize = true;
            this.lblRatio.Location = new Point(14, 83);
            this.lblRatio.Name = "lblRatio";
            this.lblRatio.Text = "音量比";
            //
            // lblFile
            //
            this.lblFile.AutoSize = true;
            this.lblFile.Location = new Point(14, 116);
            this.lblFile.Name = "lblFile";
            this.lblFile.Text = "ファイル";
            //
            // txtTitle
            //
            this.txtTitle.Location = new Point(130, 14);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new Size(500, 23);
            this.txtTitle.TabIndex = 0;
            //
            // txtArtist
            //
            this.txtArtist.Location = new Point(130, 47);
            this.txtArtist.Name = "txtArtist";
            this.txtArtist.Size = new Size(500, 23);
            this.txtArtist.TabIndex = 1;
            //
            // nudRatio
            //
            this.nudRatio.DecimalPlaces = 1;
            this.nudRatio.Increment = 0.1m;
            this.nudRatio.Location = new Point(130, 80);
            this.nudRatio.Maximum = 9.9m;
            this.nudRatio.Minimum = 0.1m;
            this.nudRatio.Name = "nudRatio";
            this.nudRatio.Size = new Size(60, 23);
            this.nudRatio.TabIndex = 2;
            this.nudRatio.Value = 1m;
            //
            // txtFile
            //
            this.txtFile.Location = new Point(130, 113);
            this.txtFile.Name = "txtFile";
            this.txtFile.ReadOnly = true;
            this.txtFile.Size = new Size(436, 23);
            this.txtFile.TabStop = false;
            //
            // btnFile
            //
            this.btnFile.Font = new Font("MS UI Gothic", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 128);
            this.btnFile.Location = new Point(572, 110);
            this.btnFile.Name = "btnFile";
            this.btnFile.Size = new Size(58, 28);
            this.btnFile.TabIndex = 3;
            this.btnFile.Text = "参照";
            this.btnFile.UseVisualStyleBackColor = true;
            this.btnFile.Click += new EventHandler(this.btnFile_Click);
            //
            // btnUpdate
            //
            this.btnUpdate.DialogResult = DialogResult.OK;
            this.btnUpdate.Font = new Font("MS UI Gothic", 12f, FontStyle.Bold, GraphicsUnit.Point, 128);
            this.btnUpdate.Location = new Point(434, 152);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new Size(95, 32);
            this.btnUpdate.TabIndex = 4;
            this.btnUpdate.Text = "更 新";
            this.btnUpdate.UseVisualStyleBackColor = true;
            //
            // btnBack
            //
            this.btnBack.DialogResult = DialogResult.Cancel;
            this.btnBack.Font = new Font("MS UI Gothic", 12f, FontStyle.Bold, GraphicsUnit.Point, 128);
            this.btnBack.Location = new Point(535, 152);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new Size(95, 32);
            this.btnBack.TabIndex = 5;
            this.btnBack.Text = "戻 る";
            this.btnBack.UseVisualStyleBackColor = true;
            //
            // F12_EditCustom
            //
            this.AutoScaleDimensions = new SizeF(9f, 16f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnBack;
            this.ClientSize = new Size(646, 198);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblArtist);
            this.Controls.Add(this.lblRatio);
            this.Controls.Add(this.lblFile);
            this.Controls.Add(this.txtTitle);
            this.Controls.Add(this.txtArtist);
            this.Controls.Add(this.nudRatio);
            this.Controls.Add(this.txtFile);
            this.Controls.Add(this.btnFile);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.btnBack);
            this.Font = new Font("ＭＳ ゴシック", 12f, FontStyle.Bold, GraphicsUnit.Point, 128);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "F12_EditCustom";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "曲の編集";
            ((ISupportInitialize)this.nudRatio).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region イベントメソッド

        private void btnFile_Click(object sender, EventArgs e) {
            // Each CC.EXTS entry becomes a pattern: entries ".mp3" and ".wav" would give
            // 音楽ファイル|*.mp3;*.wav. Cancelling the dialog leaves the current path unchanged.
            openDlg.Filter = "音楽ファイル|*" + string.Join(";*", CC.EXTS);
            openDlg.InitialDirectory = Path.GetDirectoryName(txtFile.Text);
            if (openDlg.ShowDialog() == DialogResult.OK) { txtFile.Text = openDlg.FileName; }
        }

        #endregion
    }
}
