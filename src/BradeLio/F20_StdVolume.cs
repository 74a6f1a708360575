/*
 * Small dialog that edits the saved standard volume, from 0 to 100, with a NumericUpDown. "Set"
 * saves the settings and closes with OK. "Back" or Esc closes with Cancel and saves nothing.
 * StartPosition is Manual, so the caller places the form through FLeft and FTop.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BradeLio {
    public class F20_StdVolume : Form {

        private Label lblVolume;
        private NumericUpDown nudVolume;
        private Button btnSet;
        private Button btnBack;

        public F20_StdVolume() {
            InitializeComponent();
            // NumericUpDown throws ArgumentOutOfRangeException if the stored value is outside
            // 0–100.
            nudVolume.Value = Properties.Settings.Default.StandardVolume;
        }

        public int FLeft {
            set { this.Left = value; }
        }

        public int FTop {
            set { this.Top = value; }
        }

        #region デザイナ

        private void InitializeComponent() {
            this.lblVolume = new Label();
            this.nudVolume = new NumericUpDown();
            this.btnSet = new Button();
            this.btnBack = new Button();
            ((ISupportInitialize)this.nudVolume).BeginInit();
            this.SuspendLayout();
            //
            // lblVolume
            //
            this.lblVolume.AutoSize = true;
            this.lblVolume.Location = new Point(20, 22);
            this.lblVolume.Name = "lblVolume";
            this.lblVolume.Text = "基準音量";
            //
            // nudVolume
            //
            this.nudVolume.Location = new Point(120, 20);
            this.nudVolume.Maximum = 100;
            this.nudVolume.Name = "nudVolume";
            this.nudVolume.Size = new Size(70, 23);
            this.nudVolume.TabIndex = 0;
            //
            // btnSet
            //
            this.btnSet.Font = new Font("MS UI Gothic", 12f, FontStyle.Bold, GraphicsUnit.Point, 128);
            this.btnSet.Location = new Point(20, 60);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new Size(95, 32);
            this.btnSet.TabIndex = 1;
            this.btnSet.Text = "設 定";
            this.btnSet.UseVisualStyleBackColor = true;
            this.btnSet.Click += new EventHandler(this.btnSet_Click);
            //
            // btnBack
            //
            this.btnBack.DialogResult = DialogResult.Cancel;
            this.btnBack.Font = new Font("MS UI Gothic", 12f, FontStyle.Bold, GraphicsUnit.Point, 128);
            this.btnBack.Location = new Point(125, 60);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new Size(95, 32);
            this.btnBack.TabIndex = 2;
            this.btnBack.Text = "戻 る";
            this.btnBack.UseVisualStyleBackColor = true;
            //
            // F20_StdVolume
            //
            this.AutoScaleDimensions = new SizeF(9f, 16f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnBack;
            this.ClientSize = new Size(240, 110);
            this.Controls.Add(this.lblVolume);
            this.Controls.Add(this.nudVolume);
            this.Controls.Add(this.btnSet);
            this.Controls.Add(this.btnBack);
            this.Font = new Font("ＭＳ ゴシック", 12f, FontStyle.Bold, GraphicsUnit.Point, 128);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "F20_StdVolume";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "基準音量設定";
            ((ISupportInitialize)this.nudVolume).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region イベントメソッド

        private void btnSet_Click(object sender, EventArgs e) {
            Properties.Settings.Default.StandardVolume = (int)nudVolume.Value;
            Properties.Settings.Default.Save();
            // Assigning DialogResult on a modally shown form closes it.
            this.DialogResult = DialogResult.OK;
        }

        #endregion
    }
}
