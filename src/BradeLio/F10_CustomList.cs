/*
 * Builds, edits, reloads and deletes custom playlists, each stored as one text file in the
 * CC.CUST_FOLD folder with one song per line. Rows enter the grid from F14_AddFile or from a saved
 * list chosen in the combo box. They are reordered by swapping neighbouring rows, edited through
 * F12_EditCustom, and written back by CreateList or UpdateList. The flags _updatePlayList,
 * _enableCbxEvent and the combo box's Tag are shared across the handlers: they track unsaved
 * changes, suppress re-entrant selection events and remember the last loaded list. Form_Load must
 * run InitializeForm before any list is loaded, because it creates the grid columns that every
 * read and write indexes by name or position.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace BradeLio {
    /// <summary>
    /// The "new" and "edit" radio buttons switch between creating a list named in txtNew and
    /// updating or deleting the list chosen in cbxCustom; the button states are recalculated by
    /// small helper methods after every grid change.
    /// </summary>
    public class F10_CustomList : Form {

        const string CK_OF = "□";
        const string CK_ON = "■";
        const string CLM_CHK = "Check";
        const string MD_CRT = "作成";
        const string MD_UPD = "更新";

        /// <summary>
        /// Tells GridScroll which edge of the visible area to check after a row has moved.
        /// </summary>
        private enum UpDown {
            Up, Down
        }

        private IContainer components;
        private Panel pnlMain;
        private Button btnBack;
        private Button btnUpdate;
        private Button btnCreate;
        private ComboBox cbxCustom;
        private RadioButton rdoEdit;
        private RadioButton rdoNew;
        private TextBox txtNew;
        private GroupBox gbxList;
        private DataGridView grdView;
        private Label lblList2;
        private Label lblList1;
        private Button btnRemoveFile;
        public Button btnDown;
        public Button btnUp;
        private Button btnEditFile;
        private Button btnClearFile;
        private FolderBrowserDialog folderDlg;
        private Button btnAddFile;
        private Button btnDeleteList;

        /// <summary>
        /// Set to false only while UndoCbxCustom restores the combo text, so that
        /// cbxCustom_SIChanged does not reload the list it is reverting to.
        /// </summary>
        private bool _enableCbxEvent = true;
        /// <summary>
        /// Becomes true once a list file has been written by Create or deleted, and is never reset;
        /// the owner reads it through CreatedOrDeleted.
        /// </summary>
        private bool _createdOrDeleted;
        /// <summary>
        /// Marks grid contents that may differ from the saved file. RowsAdded, RowsRemoved and
        /// edits set it; a successful create or update clears it, and Form_Closing checks it.
        /// </summary>
        private bool _updatePlayList;
        /// <summary>
        /// Name of the list that the caller says is open elsewhere; cbxCustom_SIChanged refuses to
        /// load that name, comparing without case.
        /// </summary>
        private string _customlist = string.Empty;

        public F10_CustomList() {
            InitializeComponent();
        }

        /// <summary>
        /// Lets the form's owner see, after the dialog closes, whether the set of list files
        /// changed.
        /// </summary>
        public bool CreatedOrDeleted {
            get { return _createdOrDeleted; }
        }

        /// <summary>
        /// Must be set before the user picks a list, since the check in cbxCustom_SIChanged uses
        /// whatever value is present at that moment.
        /// </summary>
        public string CustomList {
            set { _customlist = value; }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region デザイナ

        private void InitializeComponent() {
            this.pnlMain = new Panel();
            this.lblList2 = new Label();
            this.lblList1 = new Label();
            this.gbxList = new GroupBox();
            this.btnAddFile = new Button();
            this.btnClearFile = new Button();
            this.btnEditFile = new Button();
            this.btnDown = new Button();
            this.btnUp = new Button();
            this.btnRemoveFile = new Button();
            this.grdView = new DataGridView();
            this.cbxCustom = new ComboBox();
            this.rdoEdit = new RadioButton();
            this.rdoNew = new RadioButton();
            this.txtNew = new TextBox();
            this.btnBack = new Button();
            this.btnUpdate = new Button();
            this.btnCreate = new Button();
            this.folderDlg = new FolderBrowserDialog();
            this.btnDeleteList = new Button();
            this.pnlMain.SuspendLayout();
            this.gbxList.SuspendLayout();
            ((ISupportInitialize)this.grdView).BeginInit();
            this.SuspendLayout();
            //
            // pnlMain
            //
            this.pnlMain.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlMain.BackColor = SystemColors.Control;
            this.pnlMain.BorderStyle = BorderStyle.Fixed3D;
            this.pnlMain.Controls.Add(this.lblList2);
            this.pnlMain.Controls.Add(this.lblList1);
            this.pnlMain.Controls.Add(this.gbxList);
            this.pnlMain.Controls.Add(this.cbxCustom);
            this.pnlMain.Controls.Add(this.rdoEdit);
            this.pnlMain.Controls.Add(this.rdoNew);
            this.pnlMain.Controls.Add(this.txtNew);
            this.pnlMain.Location = new Point(2, 2);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new Size(637, 533);
            this.pnlMain.TabIndex = 0;
            //
            // lblList2
            //
            this.lblList2.AutoSize = true;
            this.lblList2.Location = new Point(130, 45);
            this.lblList2.Name = "lblList2";
            this.lblList2.Size = new Size(76, 16);
            this.lblList2.TabIndex = 6;
            this.lblList2.Text = "リスト名";
            //
            // lblList1
            //
            this.lblList1.AutoSize = true;
            this.lblList1.Location = new Point(130, 14);
            this.lblList1.Name = "lblList1";
            this.lblList1.Size = new Size(76, 16);
            this.lblList1.TabIndex = 5;
            this.lblList1.Text = "リスト名";
            //
            // gbxList
            //
            this.gbxList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.gbxList.Controls.Add(this.btnAddFile);
            this.gbxList.Controls.Add(this.btnClearFile);
            this.gbxList.Controls.Add(this.btnEditFile);
            this.gbxList.Controls.Add(this.btnDown);
            this.gbxList.Controls.Add(this.btnUp);
            this.gbxList.Controls.Add(this.btnRemoveFile);
            this.gbxList.Controls.Add(this.grdView);
            this.gbxList.ForeColor = SystemColors.ControlText;
            this.gbxList.Location = new Point(21, 76);
            this.gbxList.Name = "gbxList";
            this.gbxList.Size = new Size(591, 441);
            this.gbxList.TabIndex = 4;
            this.gbxList.TabStop = false;
            this.gbxList.Text = "プレイリスト";
            //
            // btnAddFile
            //
            this.btnAddFile.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnAddFile.Font = new Font("MS UI Gothic", 12f, FontStyle.Bold, GraphicsUnit.Point, 128);
            this.btnAddFile.Location = new Point(141, 398);
            this.btnAddFile.Name = "btnAddFile";
            this.btnAddFile.Size = new Size(95, 32);
            this.btnAddFile.TabIndex = 1;
            this.btnAddFile.Text = "追 加";
            this.btnAddFile.UseVisualStyleBackColor = true;
            this.btnAddFile.Click += new EventHandler(this.btnAddFile_Click);
            //
            // btnClearFile
            //
            this.btnClearFile.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnClearFile.Font = new Font("MS UI Gothic", 12f, FontStyle.Bold, GraphicsUnit.Point, 128);
            this.btnClearFile.Location = new Point(442, 398);
            this.btnClearFile.Name = "btnClearFile";
            this.btnClearFile.Size = new Size(95, 32);
            this.btnClearFile.TabIndex = 4;
            this.btnClearFile.Text = "クリア";
            this.btnClearFile.UseVisualStyleBackColor = true;
            this.btnClearFile.Click += new EventHandler(this.btnClearFile_Click);
            //
            // btnEditFile
            //
            this.btnEditFile.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnEditFile.Font = new Font("MS UI Gothic", 12f, FontStyle.Bold, GraphicsUnit.Point, 128);
            this.btnEditFile.Location = new Point(241, 398);
            this.btnEditFile.Name = "btnEditFile";
            this.btnEditFile.Size = new Size(95, 32);
            this.btnEditFile.TabIndex = 2;
            this.btnEditFile.Text = "編 集";
            this.btnEditFile.UseVisualStyleBackColor = true;
            this.btnEditFile.Click += new EventHandler(this.btnEditFile_Click);
            //
            // btnDown
            //
            this.btnDown.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnDown.BackColor = SystemColors.Control;
            this.btnDown.Cursor = Cursors.Default;
            this.btnDown.Font = new Font("MS UI Gothic", 12f, FontStyle.Bold, GraphicsUnit.Point, 128);
            this.btnDown.ForeColor = SystemColors.ControlText;
            this.btnDown.Location = new Point(547, 191);
            this.btnDown.Margin = new Padding(2, 3, 2, 3);
            this.btnDown.Name = "btnDown";
            this.btnDown.RightToLeft = RightToLeft.No;
            this.btnDown.Size = new Size(32, 32);
            this.btnDown.TabIndex = 6;
            this.btnDown.Text = "↓";
            this.btnDown.UseVisualStyleBackColor = false;
            this.btnDown.Click += new EventHandler(this.btnDown_Click);
            //
            // btnUp
            //
            this.btnUp.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnUp.BackColor = SystemColors.Control;
            this.btnUp.Cursor = Cursors.Default;
            this.btnUp.Font = new Font("MS UI Gothic", 12f, FontStyle.Bold, GraphicsUnit.Point, 128);
            this.btnUp.ForeColor = SystemColors.ControlText;
            this.btnUp.Location = new Point(547, 140);
            this.btnUp.Margin = new Padding(2, 3, 2, 3);
            this.btnUp.Name = "btnUp";
            this.btnUp.RightToLeft = RightToLeft.No;
            this.btnUp.Size = new Size(32, 32);
            this.btnUp.TabIndex = 5;
            this.btnUp.Text = "↑";
            this.btnUp.UseVisualStyleBackColor = false;
            this.btnUp.Click += new EventHandler(this.btnUp_Click);
            //
            // btnRemoveFile
            //
            this.btnRemoveFile.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnRemoveFile.Font = new Font("MS UI Gothic", 12f, FontStyle.Bold, GraphicsUnit.Point, 128);
            this.btnRemoveFile.Location = new Point(341, 398);
            this.btnRemoveFile.Name = "btnRemoveFile";
            this.btnRemoveFile.Size = new Size(95, 32);
            this.btnRemoveFile.TabIndex = 3;
            this.btnRemoveFile.Text = "Remove";
            this.btnRemoveFile.UseVisualStyleBackColor = true;
            this.btnRemoveFile.Click += new EventHandler(this.btnRemoveFile_Click);
            //
            // grdView
            //
            this.grdView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.grdView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdView.Location = new Point(14, 23);
            this.grdView.Name = "grdView";
            this.grdView.RowTemplate.Height = 21;
            this.grdView.Size = new Size(522, 364);
            this.grdView.TabIndex = 0;
            this.grdView.TabStop = false;
            this.grdView.RowsAdded += new DataGridViewRowsAddedEventHandler(this.grdView_RowsAdded);
            this.grdView.CellClick += new DataGridViewCellEventHandler(this.grdView_CellClick);
            this.grdView.KeyDown += new KeyEventHandler(this.grdView_KeyDown);
            this.grdView.RowsRemoved += new DataGridViewRowsRemovedEventHandler(this.grdView_RowsRemoved);
            //
            // cbxCustom
            //
            this.cbxCustom.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxCustom.FormattingEnabled = true;
            this.cbxCustom.Location = new Point(212, 42);
            this.cbxCustom.Name = "cbxCustom";
            this.cbxCustom.Size = new Size(400, 24);
            this.cbxCustom.TabIndex = 3;
            this.cbxCustom.SelectedIndexChanged += new EventHandler(this.cbxCustom_SIChanged);
            //
            // rdoEdit
            //
            this.rdoEdit.AutoSize = true;
            this.rdoEdit.Location = new Point(23, 43);
            this.rdoEdit.Name = "rdoEdit";
            this.rdoEdit.Size = new Size(103, 20);
            this.rdoEdit.TabIndex = 2;
            this.rdoEdit.Text = "更新･削除";
            this.rdoEdit.UseVisualStyleBackColor = true;
            this.rdoEdit.CheckedChanged += new EventHandler(this.Rdo_CheckedChanged);
            //
            // rdoNew
            //
            this.rdoNew.AutoSize = true;
            this.rdoNew.Location = new Point(23, 12);
            this.rdoNew.Name = "rdoNew";
            this.rdoNew.Size = new Size(94, 20);
            this.rdoNew.TabIndex = 0;
            this.rdoNew.Text = "新規作成";
            this.rdoNew.UseVisualStyleBackColor = true;
            this.rdoNew.CheckedChanged += new EventHandler(this.Rdo_CheckedChanged);
            //
            // txtNew
            //
            this.txtNew.Location = new Point(212, 11);
            this.txtNew.Name = "txtNew";
            this.txtNew.Size = new Size(400, 23);
            this.txtNew.TabIndex = 1;
            this.txtNew.KeyDown += new KeyEventHandler(this.txtNew_KeyDown);
            this.txtNew.Enter += new EventHandler(this.txtNew_Enter);
            this.txtNew.Validating += new CancelEventHandler(this.txtNew_Validating);
            //
            // btnBack
            //
            this.btnBack.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnBack.BackColor = SystemColors.Control;
            this.btnBack.Font = new Font("MS UI Gothic", 12f, FontStyle.Bold, GraphicsUnit.Point, 128);
            this.btnBack.Location = new Point(467, 545);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new Size(95, 32);
            this.btnBack.TabIndex = 4;
            this.btnBack.Text = "戻 る";
            this.btnBack.UseVisualStyleBackColor = false;
            this.btnBack.Click += new EventHandler(this.btnBack_Click);
            //
            // btnUpdate
            //
            this.btnUpdate.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnUpdate.BackColor = SystemColors.Control;
            this.btnUpdate.Font = new Font("MS UI Gothic", 12f, FontStyle.Bold, GraphicsUnit.Point, 128);
            this.btnUpdate.Location = new Point(266, 545);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new Size(95, 32);
            this.btnUpdate.TabIndex = 2;
            this.btnUpdate.Text = "更 新";
            this.btnUpdate.UseVisualStyleBackColor = false;
            this.btnUpdate.Click += new EventHandler(this.btnUpdate_Click);
            //
            // btnCreate
            //
            this.btnCreate.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCreate.BackColor = SystemColors.Control;
            this.btnCreate.Font = new Font("MS UI Gothic", 12f, FontStyle.Bold, GraphicsUnit.Point, 128);
            this.btnCreate.Location = new Point(166, 545);
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.Size = new Size(95, 32);
            this.btnCreate.TabIndex = 1;
            this.btnCreate.Text = "作 成";
            this.btnCreate.UseVisualStyleBackColor = false;
            this.btnCreate.Click += new EventHandler(this.btnCreate_Click);
            //
            // btnDeleteList
            //
            this.btnDeleteList.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnDeleteList.BackColor = SystemColors.Control;
            this.btnDeleteList.Font = new Font("MS UI Gothic", 12f, FontStyle.Bold, GraphicsUnit.Point, 128);
            this.btnDeleteList.Location = new Point(366, 545);
            this.btnDeleteList.Name = "btnDeleteList";
            this.btnDeleteList.Size = new Size(95, 32);
            this.btnDeleteList.TabIndex = 3;
            this.btnDeleteList.Text = "ﾘｽﾄ削除";
            this.btnDeleteList.UseVisualStyleBackColor = false;
            this.btnDeleteList.Click += new EventHandler(this.btnDeleteList_Click);
            //
            // F10_CustomList
            //
            this.AutoScaleDimensions = new SizeF(9f, 16f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.ControlLight;
            this.ClientSize = new Size(646, 588);
            this.Controls.Add(this.btnDeleteList);
            this.Controls.Add(this.btnCreate);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.pnlMain);
            this.Font = new Font("ＭＳ ゴシック", 12f, FontStyle.Bold, GraphicsUnit.Point, 128);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Margin = new Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "F10_CustomList";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "カスタムリスト作成・編集";
            this.Load += new EventHandler(this.Form_Load);
            this.FormClosing += new FormClosingEventHandler(this.Form_Closing);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.gbxList.ResumeLayout(false);
            ((ISupportInitialize)this.grdView).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region イベントメソッド

        /// <summary>
        /// Appends the songs returned by F14_AddFile only when that dialog ends with OK; the dialog
        /// is disposed either way.
        /// </summary>
        private void btnAddFile_Click(object sender, EventArgs e) {
            using (F14_AddFile f = new F14_AddFile()) {
                if (f.ShowDialog() == DialogResult.OK) {
                    AddFile2Grid(f.ListMF);
                }
            }
        }

        private void btnBack_Click(object sender, EventArgs e) {
            this.Close();
        }

        /// <summary>
        /// Clearing the rows raises RowsRemoved, which disables the list and row buttons once the
        /// grid is empty.
        /// </summary>
        private void btnClearFile_Click(object sender, EventArgs e) {
            if (CC.MsgCanceled("プレイリストの表示を消去します。")) { return; }
            grdView.Rows.Clear();
        }

        /// <summary>
        /// Checks run in order: grid not empty, name entered, files present, then confirmation;
        /// only after all of them pass does CreateList write the file.
        /// </summary>
        private void btnCreate_Click(object sender, EventArgs e) {
            //プレイリストのチェック
            if (grdView.Rows.Count == 0) {
                CC.ShowMsg("プレイリストがありません。", "EXC");
                return;
            }
            //リスト名チェック
            string lstname = txtNew.Text.Trim();
            // The name has already been trimmed, so a name made only of spaces is rejected here.
            if (lstname.Length == 0) {
                CC.ShowAlarm(txtNew, "リスト名を入力してください。");
                txtNew.Focus();
                return;
            }
            //プレイリスト内のファイルの存在チェック
            if (!CheckFile(MD_CRT)) {
                CC.ShowMsg("リストの作成を中断しました。", "EXC");
                return;
            }
            //確認メッセージ
            string msg = "[" + lstname + "] のリストを作成します。";
            if (CC.MsgCanceled(msg)) { return; }
            //リスト作成の実行
            bool result;
            // CreateList reports through the out flag and may still stop early when the user
            // declines to overwrite an existing file.
            CreateList(out result);
            if (result) {
                // Reloading the combo box makes the new list selectable, and rdoEdit is enabled
                // because at least one list file now exists.
                FillCbxCustom();
                if (!rdoEdit.Enabled) { rdoEdit.Enabled = true; }
                _createdOrDeleted = true;
                _updatePlayList = false;
            }
        }

        /// <summary>
        /// Deletes the file of the selected list after checking that it still exists and the user
        /// confirms.
        /// </summary>
        private void btnDeleteList_Click(object sender, EventArgs e) {
            if (cbxCustom.SelectedIndex < 0) { return; }
            string lstname = cbxCustom.Text;
            // The list name doubles as the file name, so "Rock" maps to Rock.txt inside
            // CC.CUST_FOLD.
            string fp = Path.Combine(CC.CUST_FOLD, lstname + ".txt");
            // When the file is missing, the combo box turns red while the message shows, its
            // colour is restored, and its selection is cleared instead of deleting anything.
            if (!File.Exists(fp)) {
                cbxCustom.BackColor = Color.Red;
                CC.ShowMsg("このリストは存在しません。", "EXC");
                cbxCustom.BackColor = CC.COL_WIN;
                cbxCustom.SelectedIndex = -1;
                return;
            }
            //確認メッセージ
            string msg = "カスタムリスト [" + lstname + "] を削除します。";
            if (CC.MsgCanceled(msg)) { return; }
            //グリッドのクリア
            if (grdView.Rows.Count > 0) { grdView.Rows.Clear(); }
            //リストファイルの削除
            File.Delete(fp);
            //ComboBoxの更新
            FillCbxCustom();
            // FillCbxCustom has rebuilt the items, which drops the current selection and disables
            // btnDeleteList again.
            _createdOrDeleted = true;
        }

        /// <summary>
        /// Moves the selected row one place down by swapping it with the row below, then keeps that
        /// row selected and in view.
        /// </summary>
        private void btnDown_Click(object sender, EventArgs e) {
            // Only the first selected row is used; -1 means nothing is selected.
            int idx = grdView.SelectedRows.Count > 0 ? grdView.SelectedRows[0].Index : -1;
            if (idx == -1 || idx == grdView.Rows.Count - 1) { return; }
            // ChangeGridData(idx) swaps rows idx and idx+1, so the content of the selected row
            // ends up at idx+1.
            ChangeGridData(idx);
            grdView.Rows[idx + 1].Selected = true;
            GridScroll(UpDown.Down, idx + 1);
            EnableBtnUpDown(idx + 1);
        }

        /// <summary>
        /// Opens the row editor on the first selected row and writes the four edited values back
        /// only when the dialog returns OK.
        /// </summary>
        private void btnEditFile_Click(object sender, EventArgs e) {
            if (grdView.SelectedRows.Count == 0) { return; }
            using (F12_EditCustom f = new F12_EditCustom()) {
                DataGridViewRow drw = grdView.Rows[grdView.SelectedRows[0].Index];
                f.Artist = drw.Cells["アーティスト"].Value.ToString();
                f.Title = drw.Cells["タイトル"].Value.ToString();
                f.Ratio = Convert.ToDecimal(drw.Cells["音量比"].Value);
                f.SFile = drw.Cells["ファイルFP"].Value.ToString();
                // Places the dialog 30 pixels left of this form but never past the screen's left
                // edge; a form at Left 10 gives FLeft 0.
                f.FLeft = Math.Max(0, this.Left - 30);
                f.FTop = this.Top + pnlMain.Top + gbxList.Top + 30;
                // This form stays disabled while the editor is open and is re-enabled whatever the
                // dialog result.
                this.Enabled = false;
                if (f.ShowDialog() == DialogResult.OK) {
                    drw.Cells["アーティスト"].Value = f.Artist;
                    drw.Cells["タイトル"].Value = f.Title;
                    drw.Cells["音量比"].Value = f.Ratio;
                    drw.Cells["ファイルFP"].Value = f.SFile;
                    _updatePlayList = true;
                }
                this.Enabled = true;
            }
            grdView.Focus();
        }

        /// <summary>
        /// Removes the selected row after confirmation and then selects the row that took its
        /// place, or the new last row.
        /// </summary>
        private void btnRemoveFile_Click(object sender, EventArgs e) {
            int idx = grdView.SelectedRows.Count > 0 ? grdView.SelectedRows[0].Index : -1;
            if (idx == -1) { return; }
            DataGridViewRow drw = grdView.Rows[idx];
            string title = drw.Cells["タイトル"].Value.ToString();
            //確認メッセージ
            string msg = "「" + title + "」" + CC.NL + "を削除します。";
            if (CC.MsgCanceled(msg)) { return; }
            //グリッドの行削除
            grdView.Rows.Remove(drw);
            // Example: with five rows and index 4 removed, rwCnt is 4, equal to idx, so row 3
            // becomes selected.
            int rwCnt = grdView.Rows.Count;
            if (rwCnt > 0) {
                if (idx == rwCnt) { idx = rwCnt - 1; }
                grdView.Rows[idx].Selected = true;
            }
        }

        /// <summary>
        /// Index 0 or no selection (-1) is rejected, since there is no row above to swap with.
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e) {
            int idx = grdView.SelectedRows.Count > 0 ? grdView.SelectedRows[0].Index : -1;
            if (idx < 1) { return; }
            // Swapping idx-1 with idx moves the selected row's content up one place, where the
            // selection then follows it.
            ChangeGridData(idx - 1);
            grdView.Rows[idx - 1].Selected = true;
            GridScroll(UpDown.Up, idx - 1);
            EnableBtnUpDown(idx - 1);
        }

        /// <summary>
        /// Writes the grid to the file of the list selected in the combo box; the file check,
        /// confirmation and save are done in UpdateList.
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e) {
            //プレイリストのチェック
            if (grdView.Rows.Count == 0) {
                CC.ShowMsg("プレイリストがありません。", "EXC");
                return;
            }
            //リスト名チェック
            if (cbxCustom.SelectedIndex < 0) {
                CC.ShowMsg("リスト名を選択してください。", "EXC");
                cbxCustom.Focus();
                return;
            }
            //リスト更新の実行
            UpdateList();
        }

        /// <summary>
        /// Loads the chosen list into the grid, or restores the previous choice when the load is
        /// refused or cancelled.
        /// </summary>
        private void cbxCustom_SIChanged(object sender, EventArgs e) {
            if (cbxCustom.SelectedIndex < 0) { return; }
            // The guard skips the handler while UndoCbxCustom sets the text programmatically.
            if (!_enableCbxEvent) { return; }
            //リスト呼出後の不要なグリッドの消去と
            //再度同じリストが呼び出された場合はメッセージを表示しない
            string customname = cbxCustom.Text;
            string msg;
            //メインのプレイリスト画面で呼ばれているリストを呼び出し禁止とする。
            if (customname.ToLower() == _customlist.ToLower()) {
                msg = "このリストはメイン画面で呼び出されているので編集できません。";
                CC.ShowMsg(msg, "EXC");
                UndoCbxCustom();
                return;
            }
            // The file is checked again here because it may have been removed since the combo box
            // was filled.
            string fp = Path.Combine(CC.CUST_FOLD, cbxCustom.Text + ".txt");
            if (!File.Exists(fp)) {
                cbxCustom.BackColor = Color.Red;
                CC.ShowMsg("このリストは存在しません。", "EXC");
                cbxCustom.BackColor = CC.COL_WIN;
                UndoCbxCustom();
                return;
            }
            // An existing playlist is cleared only after confirmation; declining keeps both the
            // grid and the previous combo selection.
            if (grdView.Rows.Count > 0) {
                msg = "カスタムリストを呼び出すと表示されているプレイリストはクリアされます。";
                msg += CC.NL + "リスト呼び出しを実行しますか？";
                if (CC.MsgCanceled(msg)) {
                    UndoCbxCustom();
                    return;
                }
                grdView.Rows.Clear();
            }
            // ReadList adds rows, which raises RowsAdded and re-enables the Update and Delete
            // buttons through EnableBtnCreate.
            ReadList(fp, out bool result);
            _updatePlayList = (result && grdView.Rows.Count > 0);
            //ContainerControl（Form）からSelectedIndexがなくなる場合への対策
            btnDeleteList.Enabled = true;
            // Tag stores the last list loaded successfully; UndoCbxCustom reads it back to revert
            // a refused choice.
            cbxCustom.Tag = cbxCustom.Text;
        }

        /// <summary>
        /// Asks before closing when edits may be unsaved and the grid is not empty; cancelling the
        /// question keeps the form open.
        /// </summary>
        private void Form_Closing(object sender, FormClosingEventArgs e) {
            if (_updatePlayList && grdView.Rows.Count > 0) {
                string msg = "プレイリストの編集結果が保存されていませんが、" + CC.NL;
                msg += "このまま画面を閉じますか？";
                if (CC.MsgCanceled(msg, true)) { e.Cancel = true; }
            }
        }

        private void Form_Load(object sender, EventArgs e) {
            //C#は親フォームが画面の中心なのでフォーム定義で設定した文がここで
            //フォームの表示時に有効になる。
            this.StartPosition = FormStartPosition.CenterParent;
            InitializeForm();
        }

        /// <summary>
        /// Refreshes the remove, edit and up/down buttons from the first selected row; any
        /// exception is shown as a message rather than thrown.
        /// </summary>
        private void grdView_CellClick(object sender, DataGridViewCellEventArgs e) {
            try {
                if (grdView.SelectedRows.Count > 0) {
                    EnableBtnRemoveEditFile(true);
                    EnableBtnUpDown(grdView.SelectedRows[0].Index);
                } else { EnableBtnUpDown(-1); }
            } catch (Exception ex) { CC.ShowMsg(ex.Message, "EXC"); }
        }

        private void grdView_KeyDown(object sender, KeyEventArgs e) {
            CC.CtrlKeyDown(this, e);
        }

        /// <summary>
        /// Each added row marks the list as changed. In new mode the Create button is enabled, and
        /// in edit mode with a list chosen the Update and Delete buttons are enabled instead.
        /// </summary>
        private void grdView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e) {
            btnClearFile.Enabled = true;
            _updatePlayList = true;
            if (rdoNew.Checked || cbxCustom.SelectedIndex >= 0) { EnableBtnCreate(rdoNew.Checked); }
        }

        private void grdView_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e) {
            //grdView_RowRemovedだと行削除ボタンを押した場合にイベントが機能しない
            if (grdView.Rows.Count == 0) {
                // With no rows left, nothing can be saved or moved, so every list and row button
                // is disabled; Delete stays available only while a list is still selected.
                btnCreate.Enabled = false;
                btnDeleteList.Enabled = (cbxCustom.SelectedIndex >= 0);
                btnUpdate.Enabled = false;
                btnClearFile.Enabled = false;
                EnableBtnRemoveEditFile(false);
                EnableBtnUpDown(-1);
            } else { _updatePlayList = true; }
        }

        private void Rdo_CheckedChanged(object sender, EventArgs e) {
            //あるRDOボタンがチェックされるとそれに隣接する他のRDOボタンのチェックが解除された
            //イベントが発生するので、イベントを起こすRDOボタンのみ処理する。
            RadioButton rdo = (RadioButton)sender;
            if (!rdo.Checked) { return; }
            btnDeleteList.Enabled = false;
            btnUpdate.Enabled = false;
            // New mode clears the combo selection and sets Tag to an empty string, which
            // UndoCbxCustom treats as "no earlier list".
            if (rdo == rdoNew) {
                btnCreate.Enabled = (grdView.Rows.Count > 0);
                txtNew.Enabled = true;
                // Setting the index to -1 raises cbxCustom_SIChanged, which returns at once for a
                // negative index.
                cbxCustom.SelectedIndex = -1;
                cbxCustom.Tag = string.Empty;
                cbxCustom.Enabled = false;
                lblList2.Enabled = false;
                lblList1.Enabled = true;
                txtNew.Focus();
            } else {
                btnCreate.Enabled = false;
                txtNew.Text = string.Empty;
                txtNew.Enabled = false;
                cbxCustom.Enabled = true;
                lblList2.Enabled = true;
                lblList1.Enabled = false;
            }
        }

        private void txtNew_Enter(object sender, EventArgs e) {
            txtNew.SelectAll();
        }

        private void txtNew_KeyDown(object sender, KeyEventArgs e) {
            CC.CtrlKeyDown(this, e);
        }

        /// <summary>
        /// Checks the typed name for invalid file name characters when focus leaves the box;
        /// setting Cancel keeps focus in txtNew.
        /// </summary>
        private void txtNew_Validating(object sender, CancelEventArgs e) {
            // Validation is skipped while focus stays on txtNew or moves to btnBack, so the form
            // can still be closed with a bad name.
            if (this.ActiveControl == txtNew) { return; }
            if (this.ActiveControl == btnBack) { return; }
            string name = txtNew.Text.Trim();
            if (name.Length > 0) {
                if (!CC.CheckNoInvalidFileNameChars(txtNew, name)) {
                    e.Cancel = true;
                }
            }
        }

        #endregion

        #region メソッド

        /// <summary>
        /// Walks every row and asks about each file that no longer exists; vmd is inserted into the
        /// question, for example MD_CRT or MD_UPD.
        /// </summary>
        private bool CheckFile(string vmd) {
            //プレイリスト内のファイルの存在チェック
            bool result = true;
            string fp = string.Empty, title = string.Empty, msg = string.Empty;
            for (int i = 0; i < grdView.Rows.Count; i++) {
                fp = grdView.Rows[i].Cells["ファイルFP"].Value.ToString();
                if (!File.Exists(fp)) {
                    title = grdView.Rows[i].Cells["タイトル"].Value.ToString();
                    msg = "「" + title + "」用の次のファイルが見つかりません。";
                    msg += CC.NL + CC.NL + "「" + fp + "」" + CC.NL + CC.NL;
                    msg += "カスタムリストの" + vmd + "を続けますか？";
                    // Declining stops at the first missing file and returns false; accepting each
                    // missing file lets the loop finish and returns true.
                    if (CC.MsgCanceled(msg, true)) {
                        result = false;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Gathers, in lower case, every file directly inside folder vfp whose lower-cased
        /// extension equals an entry of CC.EXTS, and reports whether any were found.
        /// </summary>
        private bool IsExistSong(string vfp, ref List<string> vlstSongs) {
            if (vfp.Length == 0) { return false; }
            vlstSongs = new List<string>();
            // Directory.GetFiles lists only the top folder, so files in subfolders are not
            // included.
            string[] files = Directory.GetFiles(vfp);
            foreach (string item in files) {
                for (int i = 0; i < CC.EXTS.Length; i++) {
                    if (Path.GetExtension(item).ToLower() == CC.EXTS[i]) {
                        vlstSongs.Add(item.ToLower()); break;
                    }
                }
            }
            return (vlstSongs.Count > 0);
        }

        /// <summary>
        /// Appends one row per CMusicFile, filling the five named columns, including the hidden
        /// length and file path.
        /// </summary>
        private void AddFile2Grid(List<CMusicFile> vlst) {
            for (int i = 0; i < vlst.Count; i++) {
                // Each Rows.Add raises RowsAdded, which marks the list as changed and updates the
                // Create, Update and Delete buttons.
                grdView.Rows.Add();
                DataGridViewRow g = grdView.Rows[grdView.Rows.Count - 1];
                g.Cells["タイトル"].Value = vlst[i].Title;
                g.Cells["アーティスト"].Value = vlst[i].Artist;
                g.Cells["長さ"].Value = vlst[i].Length;
                g.Cells["音量比"].Value = vlst[i].VRatio;
                g.Cells["ファイルFP"].Value = vlst[i].File;
            }
            // No row stays selected afterwards, so the remove, edit and move buttons keep their
            // old states until a cell is clicked.
            grdView.ClearSelection();
        }

        /// <summary>
        /// Swaps all five cell values of row vidx with row vidx+1 through local copies; callers
        /// must ensure vidx+1 is a valid row.
        /// </summary>
        private void ChangeGridData(int vidx) {
            DataGridViewRow g0 = grdView.Rows[vidx];
            DataGridViewRow g1 = grdView.Rows[vidx + 1];
            string title = g1.Cells["タイトル"].Value.ToString();
            string artist = g1.Cells["アーティスト"].Value.ToString();
            string time = g1.Cells["長さ"].Value.ToString();
            decimal ratio = Convert.ToDecimal(g1.Cells["音量比"].Value);
            string file = g1.Cells["ファイルFP"].Value.ToString();
            //更新したい行の値をテンポラリに格納
            g1.Cells["タイトル"].Value = g0.Cells["タイトル"].Value.ToString();
            g1.Cells["アーティスト"].Value = g0.Cells["アーティスト"].Value.ToString();
            g1.Cells["長さ"].Value = g0.Cells["長さ"].Value.ToString();
            g1.Cells["音量比"].Value = Convert.ToDecimal(g0.Cells["音量比"].Value);
            g1.Cells["ファイルFP"].Value = g0.Cells["ファイルFP"].Value.ToString();
            //基準行に値を格納
            g0.Cells["タイトル"].Value = title;
            g0.Cells["アーティスト"].Value = artist;
            g0.Cells["長さ"].Value = time;
            g0.Cells["音量比"].Value = ratio;
            g0.Cells["ファイルFP"].Value = file;
        }

        /// <summary>
        /// Writes the grid to &lt;name&gt;.txt in CC.CUST_FOLD, creating the folder if needed;
        /// vresult is true only after the whole file has been written.
        /// </summary>
        private void CreateList(out bool vresult) {
            vresult = false;
            if (!Directory.Exists(CC.CUST_FOLD)) { Directory.CreateDirectory(CC.CUST_FOLD); }
            string lstname = txtNew.Text.Trim();
            string fp = Path.Combine(CC.CUST_FOLD, lstname + ".txt");
            // An existing file of the same name is overwritten only after confirmation; declining
            // returns with vresult still false.
            if (File.Exists(fp)) {
                string msg = "[" + lstname + "] のリストは作成済みです。" + CC.NL;
                msg += "リストを上書き更新しますか？";
                if (CC.MsgCanceled(msg)) {
                    txtNew.Focus();
                    return;
                }
            }
            try {
                // The false argument replaces any old content instead of appending to it.
                using (StreamWriter sw = new StreamWriter(fp, false, Encoding.Default)) {
                    for (int i = 0; i < grdView.Rows.Count; i++) {
                        // Columns are joined in grid order, the order created by SetGrdView:
                        // title, artist, length, ratio, file path, separated by ">?<"; ReadList
                        // splits lines using the same separator.
                        string line = grdView[0, i].Value.ToString();
                        for (int j = 1; j < grdView.Columns.Count; j++) {
                            line += ">?<" + grdView[j, i].Value.ToString();
                        }
                        sw.WriteLine(line);
                    }
                    sw.Close();
                }
                CC.ShowMsg("リスト作成完了。", "INF");
                vresult = true;
            }
            catch (Exception ex) { CC.ShowMsg(ex.Message, "EXC"); vresult = false; }
        }

        /// <summary>
        /// Create and the pair Update/Delete are always set to opposite states here.
        /// </summary>
        private void EnableBtnCreate(bool vbool) {
            btnCreate.Enabled = vbool;
            btnDeleteList.Enabled = !vbool;
            btnUpdate.Enabled = !vbool;
        }

        private void EnableBtnRemoveEditFile(bool vbool) {
            btnRemoveFile.Enabled = vbool;
            btnEditFile.Enabled = vbool;
        }

        /// <summary>
        /// Sets the move buttons from a row index, with -1 meaning no selection.
        /// </summary>
        private void EnableBtnUpDown(int vidx) {
            // Index 0 is tested first, so with a single row Down stays enabled; btnDown_Click's
            // last-row check then makes the click do nothing.
            if (vidx == 0) {
                btnUp.Enabled = false;
                btnDown.Enabled = true;
            } else if (vidx == -1) {
                btnUp.Enabled = false;
                btnDown.Enabled = false;
            } else if (vidx == grdView.Rows.Count - 1) {
                btnUp.Enabled = true;
                btnDown.Enabled = false;
            } else {
                btnUp.Enabled = true;
                btnDown.Enabled = true;
            }
        }

        /// <summary>
        /// Fills the combo box with the names, minus extension, of every .txt file directly in
        /// CC.CUST_FOLD.
        /// </summary>
        private void FillCbxCustom() {
            cbxCustom.Items.Clear();
            btnDeleteList.Enabled = false;
            // A missing folder leaves the combo box empty and the Delete button disabled.
            if (!Directory.Exists(CC.CUST_FOLD)) { return; }
            string[] files = Directory.GetFiles(CC.CUST_FOLD);
            foreach (string item in files) {
                if (Path.GetExtension(item).ToLower() == ".txt") {
                    cbxCustom.Items.Add(Path.GetFileNameWithoutExtension(item));
                }
            }
        }

        /// <summary>
        /// Scrolls only when the moved row has left the visible range; above the top it becomes the
        /// first displayed row.
        /// </summary>
        private void GridScroll(UpDown vud, int vidx) {
            //垂直スクロールの表示できる最上端のインデックス
            int topIdx = grdView.FirstDisplayedScrollingRowIndex;
            if (vud == UpDown.Up) {
                if (vidx < topIdx) { grdView.FirstDisplayedScrollingRowIndex = vidx; }
            }
            else {
                // Example for Down: with topIdx 10, bottomIdx is 25; moving to row 26 sets the
                // first displayed row to 11.
                int bottomIdx = topIdx + 16 - 1;
                if (vidx > bottomIdx) { grdView.FirstDisplayedScrollingRowIndex = vidx - 16 + 1; }
            }
        }

        /// <summary>
        /// Called once from Form_Load; it sets up the mode, the combo contents, the button states
        /// and the grid columns.
        /// </summary>
        private void InitializeForm() {
            // Checking rdoNew raises Rdo_CheckedChanged, which sets cbxCustom.Tag to an empty
            // string before UndoCbxCustom can ever read it.
            rdoNew.Checked = true;
            FillCbxCustom();
            rdoEdit.Enabled = (cbxCustom.Items.Count > 0);
            btnClearFile.Enabled = false;
            btnDeleteList.Enabled = false;
            btnRemoveFile.Enabled = false;
            btnEditFile.Enabled = false;
            btnUp.Enabled = false;
            btnDown.Enabled = false;
            SetGrdView();
        }

        /// <summary>
        /// Loads a list file in the format written by CreateList and UpdateList, adding one row per
        /// line; vresult is true when at least one line was read.
        /// </summary>
        private void ReadList(string vfp, out bool vresult) {
            using (StreamReader sr = new StreamReader(vfp, Encoding.Default)) {
                int count = 0;
                vresult = false;
                try {
                    string line;
                    while ((line = sr.ReadLine()) != null) {
                        string[] sSeparator = new string[] { ">?<" };
                        // Every line must hold at least five fields; fewer fields, or a ratio that
                        // is not a decimal, throws and ends up in the catch below.
                        string[] vals = line.Split(sSeparator, StringSplitOptions.None);
                        grdView.Rows.Add();
                        count++;
                        int rwIdx = grdView.Rows.Count - 1;
                        grdView[0, rwIdx].Value = vals[0];
                        grdView[1, rwIdx].Value = vals[1];
                        grdView[2, rwIdx].Value = vals[2];
                        grdView[3, rwIdx].Value = Convert.ToDecimal(vals[3]);
                        grdView[4, rwIdx].Value = vals[4];
                        // count goes up before this check, so the loop stops after the 501st row
                        // has been added.
                        if (count > 500) {
                            CC.ShowMsg("count > 500", "EXC"); break;
                        }
                    }
                    if (count > 0) { vresult = true; } else {
                        CC.ShowMsg("このカスタムリストには有効なタイトルはありません。", "EXC");
                    }
                }
                catch (Exception ex) {
                    // On an error, the rows added so far by this call are removed, counted from
                    // the end of the grid.
                    CC.ShowMsg(ex.Message, "EXC");
                    //途中経過をクリア
                    for (int i = 0; i < count; i++) {
                        grdView.Rows.RemoveAt(grdView.Rows.Count - 1);
                    }
                }
                finally { sr.Close(); }
            }
            // No row stays selected after loading, whether or not the read succeeded.
            grdView.ClearSelection();
        }

        /// <summary>
        /// Creates the five columns whose order defines the file format; the length and file path
        /// columns stay hidden.
        /// </summary>
        private void SetGrdView() {
            grdView.Columns.Add("タイトル", "タイトル");
            grdView.Columns.Add("アーティスト", "アーティスト");
            grdView.Columns.Add("長さ", "長さ");
            grdView.Columns.Add("音量比", "音量比");
            grdView.Columns.Add("ファイルFP", "ファイルFP");
            grdView.Columns["タイトル"].Width = 306;
            grdView.Columns["アーティスト"].Width = 120;
            grdView.Columns["音量比"].Width = 75;
            // Changes only how the ratio is shown: 1 is displayed as "1.0".
            grdView.Columns["音量比"].DefaultCellStyle.Format = "#0.0";
            grdView.Columns["長さ"].Visible = false;
            grdView.Columns["ファイルFP"].Visible = false;
            CC.SetGridProperty(grdView);
            grdView.AllowUserToResizeColumns = true;
        }

        /// <summary>
        /// Restores the combo box to the list named in Tag, or to no selection when Tag is empty.
        /// </summary>
        private void UndoCbxCustom() {
            string lstname = cbxCustom.Tag.ToString();
            //呼び出し前がSelectedIndex == -1の場合
            if (lstname.Length == 0) {
                cbxCustom.SelectedIndex = -1;
                return;
            }
            // Setting Text selects the matching item, and the flag makes cbxCustom_SIChanged skip
            // the reload that this change would otherwise trigger.
            _enableCbxEvent = false;
            cbxCustom.Text = lstname;
            _enableCbxEvent = true;
        }

        /// <summary>
        /// Overwrites the selected list's file with the grid after the file check and confirmation,
        /// using the same line format as CreateList.
        /// </summary>
        private void UpdateList() {
            if (!Directory.Exists(CC.CUST_FOLD)) { Directory.CreateDirectory(CC.CUST_FOLD); }
            string lstname = cbxCustom.Text;
            string fp = Path.Combine(CC.CUST_FOLD, lstname + ".txt");
            //プレイリスト内のファイルの存在チェック
            if (!CheckFile(MD_UPD)) {
                CC.ShowMsg("リストの更新を中断しました。", "EXC");
                return;
            }
            //確認メッセージ
            string msg = "[" + lstname + "] のリストを更新します。";
            if (CC.MsgCanceled(msg)) { return; }
            try {
                // The file is fully rewritten, so rows removed from the grid disappear from the
                // saved list as well.
                using (StreamWriter sw = new StreamWriter(fp, false, Encoding.Default)) {
                    for (int i = 0; i < grdView.Rows.Count; i++) {
                        string line = grdView[0, i].Value.ToString();
                        for (int j = 1; j < grdView.Columns.Count; j++) {
                            line += ">?<" + grdView[j, i].Value.ToString();
                        }
                        sw.WriteLine(line);
                    }
                    sw.Close();
                }
                CC.ShowMsg("リスト更新完了。", "INF");
                // The flag is cleared only after a successful write, so a failed save still
                // triggers the question in Form_Closing.
                _updatePlayList = false;
            }
            catch (Exception ex) { CC.ShowMsg(ex.Message, "EXC"); }
        }
        #endregion
    }
}
