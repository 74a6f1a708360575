namespace BradeLio
{
    partial class F00_Main
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(F00_Main));
            this.txtAlbum = new System.Windows.Forms.TextBox();
            this.rdoAlbum = new System.Windows.Forms.RadioButton();
            this.rdoCustom = new System.Windows.Forms.RadioButton();
            this.cbxCustom = new System.Windows.Forms.ComboBox();
            this.gbxList = new System.Windows.Forms.GroupBox();
            this.lblArtist = new System.Windows.Forms.Label();
            this.lblCurrent = new System.Windows.Forms.Label();
            this.grdView = new System.Windows.Forms.DataGridView();
            this.btnStop = new System.Windows.Forms.Button();
            this.btnStart = new System.Windows.Forms.Button();
            this.btnPause = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnPrevious = new System.Windows.Forms.Button();
            this.btnGetAlbum = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.pgbar = new System.Windows.Forms.ProgressBar();
            this.wmPlayer = new AxWMPLib.AxWindowsMediaPlayer();
            this.lblTime = new System.Windows.Forms.Label();
            this.mnustrip = new System.Windows.Forms.MenuStrip();
            this.mnuCustom = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSet = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVolume = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolLbl1 = new System.Windows.Forms.ToolStripLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.lblVolume = new System.Windows.Forms.Label();
            this.trkbar = new System.Windows.Forms.TrackBar();
            this.folderDlg = new System.Windows.Forms.FolderBrowserDialog();
            this.mnuStandardFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.gbxList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wmPlayer)).BeginInit();
            this.mnustrip.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trkbar)).BeginInit();
            this.SuspendLayout();
            // 
            // txtAlbum
            // 
            this.txtAlbum.Location = new System.Drawing.Point(169, 38);
            this.txtAlbum.Name = "txtAlbum";
            this.txtAlbum.Size = new System.Drawing.Size(362, 23);
            this.txtAlbum.TabIndex = 2;
            // 
            // rdoAlbum
            // 
            this.rdoAlbum.AutoSize = true;
            this.rdoAlbum.Location = new System.Drawing.Point(23, 39);
            this.rdoAlbum.Name = "rdoAlbum";
            this.rdoAlbum.Size = new System.Drawing.Size(94, 20);
            this.rdoAlbum.TabIndex = 3;
            this.rdoAlbum.Text = "アルバム";
            this.rdoAlbum.UseVisualStyleBackColor = true;
            this.rdoAlbum.CheckedChanged += new System.EventHandler(this.Rdo_CheckedChanged);
            // 
            // rdoCustom
            // 
            this.rdoCustom.AutoSize = true;
            this.rdoCustom.Location = new System.Drawing.Point(23, 70);
            this.rdoCustom.Name = "rdoCustom";
            this.rdoCustom.Size = new System.Drawing.Size(145, 20);
            this.rdoCustom.TabIndex = 4;
            this.rdoCustom.Text = "カスタムリスト";
            this.rdoCustom.UseVisualStyleBackColor = true;
            this.rdoCustom.CheckedChanged += new System.EventHandler(this.Rdo_CheckedChanged);
            // 
            // cbxCustom
            // 
            this.cbxCustom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxCustom.FormattingEnabled = true;
            this.cbxCustom.Location = new System.Drawing.Point(169, 69);
            this.cbxCustom.Name = "cbxCustom";
            this.cbxCustom.Size = new System.Drawing.Size(425, 24);
            this.cbxCustom.TabIndex = 5;
            this.cbxCustom.SelectedIndexChanged += new System.EventHandler(this.cbxCustom_SIChanged);
            // 
            // gbxList
            // 
            this.gbxList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.gbxList.Controls.Add(this.lblArtist);
            this.gbxList.Controls.Add(this.lblCurrent);
            this.gbxList.Controls.Add(this.grdView);
            this.gbxList.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gbxList.Location = new System.Drawing.Point(21, 103);
            this.gbxList.Name = "gbxList";
            this.gbxList.Size = new System.Drawing.Size(573, 362);
            this.gbxList.TabIndex = 6;
            this.gbxList.TabStop = false;
            this.gbxList.Text = "プレイリスト";
            // 
            // lblArtist
            // 
            this.lblArtist.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblArtist.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblArtist.Location = new System.Drawing.Point(13, 332);
            this.lblArtist.Name = "lblArtist";
            this.lblArtist.Size = new System.Drawing.Size(546, 23);
            this.lblArtist.TabIndex = 2;
            this.lblArtist.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCurrent
            // 
            this.lblCurrent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCurrent.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCurrent.Location = new System.Drawing.Point(14, 308);
            this.lblCurrent.Name = "lblCurrent";
            this.lblCurrent.Size = new System.Drawing.Size(546, 23);
            this.lblCurrent.TabIndex = 1;
            this.lblCurrent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // grdView
            // 
            this.grdView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grdView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdView.Location = new System.Drawing.Point(14, 23);
            this.grdView.Name = "grdView";
            this.grdView.RowTemplate.Height = 21;
            this.grdView.Size = new System.Drawing.Size(546, 280);
            this.grdView.TabIndex = 0;
            this.grdView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdView_CellClick);
            this.grdView.SelectionChanged += new System.EventHandler(this.grdView_SelectionChanged);
            // 
            // btnStop
            // 
            this.btnStop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnStop.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnStop.Location = new System.Drawing.Point(550, 511);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(45, 32);
            this.btnStop.TabIndex = 7;
            this.btnStop.Text = "■";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnStart
            // 
            this.btnStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnStart.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnStart.Location = new System.Drawing.Point(400, 511);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(45, 32);
            this.btnStart.TabIndex = 8;
            this.btnStart.Text = "＞";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // btnPause
            // 
            this.btnPause.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPause.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnPause.Location = new System.Drawing.Point(500, 511);
            this.btnPause.Name = "btnPause";
            this.btnPause.Size = new System.Drawing.Size(45, 32);
            this.btnPause.TabIndex = 9;
            this.btnPause.Text = "∥";
            this.btnPause.UseVisualStyleBackColor = true;
            this.btnPause.Click += new System.EventHandler(this.btnPause_Click);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnNext.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnNext.Location = new System.Drawing.Point(450, 511);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(45, 32);
            this.btnNext.TabIndex = 10;
            this.btnNext.Text = "≫";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnPrevious
            // 
            this.btnPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPrevious.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnPrevious.Location = new System.Drawing.Point(350, 511);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(45, 32);
            this.btnPrevious.TabIndex = 11;
            this.btnPrevious.Text = "≪";
            this.btnPrevious.UseVisualStyleBackColor = true;
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // btnGetAlbum
            // 
            this.btnGetAlbum.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnGetAlbum.Location = new System.Drawing.Point(537, 35);
            this.btnGetAlbum.Name = "btnGetAlbum";
            this.btnGetAlbum.Size = new System.Drawing.Size(58, 28);
            this.btnGetAlbum.TabIndex = 13;
            this.btnGetAlbum.Text = "参照";
            this.btnGetAlbum.UseVisualStyleBackColor = true;
            this.btnGetAlbum.Click += new System.EventHandler(this.btnGetAlbum_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // pgbar
            // 
            this.pgbar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pgbar.Location = new System.Drawing.Point(21, 474);
            this.pgbar.Name = "pgbar";
            this.pgbar.Size = new System.Drawing.Size(436, 19);
            this.pgbar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pgbar.TabIndex = 16;
            // 
            // wmPlayer
            // 
            this.wmPlayer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.wmPlayer.Enabled = true;
            this.wmPlayer.Location = new System.Drawing.Point(350, 545);
            this.wmPlayer.Name = "wmPlayer";
            this.wmPlayer.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("wmPlayer.OcxState")));
            this.wmPlayer.Size = new System.Drawing.Size(21, 12);
            this.wmPlayer.TabIndex = 17;
            this.wmPlayer.Visible = false;
            // 
            // lblTime
            // 
            this.lblTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblTime.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTime.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTime.Location = new System.Drawing.Point(463, 474);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(131, 19);
            this.lblTime.TabIndex = 19;
            this.lblTime.Text = "000:00 / 000:00";
            this.lblTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // mnustrip
            // 
            this.mnustrip.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.mnustrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCustom,
            this.mnuSet});
            this.mnustrip.Location = new System.Drawing.Point(0, 0);
            this.mnustrip.Name = "mnustrip";
            this.mnustrip.Size = new System.Drawing.Size(616, 24);
            this.mnustrip.TabIndex = 22;
            this.mnustrip.Text = "menuStrip1";
            // 
            // mnuCustom
            // 
            this.mnuCustom.Name = "mnuCustom";
            this.mnuCustom.Size = new System.Drawing.Size(168, 20);
            this.mnuCustom.Text = "カスタムリスト編集(&C)...";
            this.mnuCustom.Click += new System.EventHandler(this.mnuCustom_Click);
            // 
            // mnuSet
            // 
            this.mnuSet.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuVolume,
            this.mnuStandardFolder});
            this.mnuSet.Name = "mnuSet";
            this.mnuSet.Size = new System.Drawing.Size(73, 20);
            this.mnuSet.Text = "設定(&S)";
            // 
            // mnuVolume
            // 
            this.mnuVolume.Name = "mnuVolume";
            this.mnuVolume.Size = new System.Drawing.Size(280, 22);
            this.mnuVolume.Text = "基準音量(&V)...";
            this.mnuVolume.Click += new System.EventHandler(this.mnuVolume_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolLbl1});
            this.toolStrip1.Location = new System.Drawing.Point(0, 563);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(616, 25);
            this.toolStrip1.TabIndex = 23;
            this.toolStrip1.Text = "toolstrip";
            // 
            // toolLbl1
            // 
            this.toolLbl1.Name = "toolLbl1";
            this.toolLbl1.Size = new System.Drawing.Size(0, 22);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.lblVolume);
            this.panel1.Controls.Add(this.trkbar);
            this.panel1.Location = new System.Drawing.Point(21, 506);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(319, 43);
            this.panel1.TabIndex = 27;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("ＭＳ ゴシック", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label4.Location = new System.Drawing.Point(3, 11);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(42, 16);
            this.label4.TabIndex = 29;
            this.label4.Text = "音量";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblVolume
            // 
            this.lblVolume.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblVolume.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblVolume.Location = new System.Drawing.Point(265, 9);
            this.lblVolume.Name = "lblVolume";
            this.lblVolume.Size = new System.Drawing.Size(43, 19);
            this.lblVolume.TabIndex = 28;
            this.lblVolume.Text = "100";
            this.lblVolume.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // trkbar
            // 
            this.trkbar.AutoSize = false;
            this.trkbar.Location = new System.Drawing.Point(47, 5);
            this.trkbar.Maximum = 100;
            this.trkbar.Name = "trkbar";
            this.trkbar.Size = new System.Drawing.Size(214, 30);
            this.trkbar.SmallChange = 5;
            this.trkbar.TabIndex = 27;
            this.trkbar.TabStop = false;
            this.trkbar.TickFrequency = 10;
            this.trkbar.Value = 100;
            this.trkbar.ValueChanged += new System.EventHandler(this.trkbar_ValueChanged);
            this.trkbar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trkbar_MouseDown);
            this.trkbar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trkbar_MouseUp);
            // 
            // mnuStandardFolder
            // 
            this.mnuStandardFolder.CheckOnClick = true;
            this.mnuStandardFolder.Name = "mnuStandardFolder";
            this.mnuStandardFolder.Size = new System.Drawing.Size(280, 22);
            this.mnuStandardFolder.Text = "標準フォルダーダイアログ使用(&F)";
            this.mnuStandardFolder.Click += new System.EventHandler(this.mnuStandardFolder_Click);
            // 
            // F00_Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(616, 588);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.lblTime);
            this.Controls.Add(this.wmPlayer);
            this.Controls.Add(this.pgbar);
            this.Controls.Add(this.btnGetAlbum);
            this.Controls.Add(this.btnPrevious);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnPause);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.gbxList);
            this.Controls.Add(this.cbxCustom);
            this.Controls.Add(this.rdoCustom);
            this.Controls.Add(this.rdoAlbum);
            this.Controls.Add(this.txtAlbum);
            this.Controls.Add(this.mnustrip);
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MainMenuStrip = this.mnustrip;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.Name = "F00_Main";
            this.Text = "簡易音楽プレーヤー";
            this.Load += new System.EventHandler(this.Form_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_Closing);
            this.gbxList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wmPlayer)).EndInit();
            this.mnustrip.ResumeLayout(false);
            this.mnustrip.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trkbar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtAlbum;
        private System.Windows.Forms.RadioButton rdoAlbum;
        private System.Windows.Forms.RadioButton rdoCustom;
        private System.Windows.Forms.ComboBox cbxCustom;
        private System.Windows.Forms.GroupBox gbxList;
        private System.Windows.Forms.DataGridView grdView;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.Button btnPause;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnPrevious;
        private System.Windows.Forms.Label lblCurrent;
        private System.Windows.Forms.Button btnGetAlbum;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ProgressBar pgbar;
        private AxWMPLib.AxWindowsMediaPlayer wmPlayer;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.MenuStrip mnustrip;
        private System.Windows.Forms.ToolStripMenuItem mnuCustom;
        private System.Windows.Forms.ToolStripMenuItem mnuSet;
        private System.Windows.Forms.ToolStripMenuItem mnuVolume;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblVolume;
        private System.Windows.Forms.TrackBar trkbar;
        private System.Windows.Forms.ToolStripLabel toolLbl1;
        private System.Windows.Forms.Label lblArtist;
        private System.Windows.Forms.FolderBrowserDialog folderDlg;
        private System.Windows.Forms.ToolStripMenuItem mnuStandardFolder;
    }
}
