/*
 * Dialog that lists the music files of one chosen folder with their tags and hands back the rows
 * the user selects. Choosing a folder refills both the grid and _lstMF, so that grid row i stands
 * for _lstMF[i]. After 追加 closes the dialog with OK, ListMF maps the selected rows back through
 * that index.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace BradeLio {
    public class F14_AddFile : Form {

        private Button btnFolder;
        private TextBox txtFolder;
        private DataGridView grdView;
        private Button btnAdd;
        private Button btnBack;
        private FolderBrowserDialog folderDlg;

        /// <summary>
        /// Kept in step with grdView's rows; ListSongs clears and fills both together.
        /// </summary>
        private List<CMusicFile> _lstMF = new List<CMusicFile>();

        public F14_AddFile() {
            InitializeComponent();
            SetGrdView();
        }

        /// <summary>
        /// 選択された曲（リスト順）
        /// </summary>
        public List<CMusicFile> ListMF {
            // Walks the rows top to bottom, so the result follows grid order, not click order:
            // with rows 2 and 0 selected it gives _lstMF[0] and then _lstMF[2].
            get {
                List<CMusicFile> lst = new List<CMusicFile>();
                for (int i = 0; i < grdView.Rows.Count; i++) {
                    if (grdView.Rows[i].Selected) { lst.Add(_lstMF[i]); }
                }
                return lst;
            }
        }

        #region デザイナ

        private void InitializeComponent() {
            this.btnFolder = new Button();
            this.txtFolder = new TextBox();
            this.grdView = new DataGridView();
            this.btnAdd = new Button();
            this.btnBack = new Button();
            this.folderDlg = new FolderBrowserDialog();
            ((ISupportInitialize)this.grdView).BeginInit();
            this.SuspendLayout();
            //
            // txtFolder
            //
            this.txtFolder.Location = new Point(14, 14);
            this.txtFolder.Name = "txtFolder";
            this.txtFolder.ReadOnly = true;
            this.txtFolder.Size = new Size(444, 23);
            this.txtFolder.TabStop = false;
            //
            // btnFolder
            //
            this.btnFolder.Font = new Font("MS UI Gothic", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 128);
            this.btnFolder.Location = new Point(464, 11);
            this.btnFolder.Name = "btnFolder";
            this.btnFolder.Size = new Size(58, 28);
            this.btnFolder.TabIndex = 0;
            this.btnFolder.Text = "参照";
            this.btnFolder.UseVisualStyleBackColor = true;
            this.btnFolder.Click += new EventHandler(this.btnFolder_Click);
            //
            // grdView
            //
            this.grdView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdView.Location = new Point(14, 48);
            this.grdView.Name = "grdView";
            this.grdView.RowTemplate.Height = 21;
            this.grdView.Size = new Size(508, 340);
            this.grdView.TabIndex = 1;
            //
            // btnAdd
            //
            this.btnAdd.DialogResult = DialogResult.OK;
            this.btnAdd.Font = new Font("MS UI Gothic", 12f, FontStyle.Bold, GraphicsUnit.Point, 128);
            this.btnAdd.Location = new Point(326, 398);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(95, 32);
            this.btnAdd.TabIndex = 2;
            this.btnAdd.Text = "追 加";
            this.btnAdd.UseVisualStyleBackColor = true;
            //
            // btnBack
            //
            this.btnBack.DialogResult = DialogResult.Cancel;
            this.btnBack.Font = new Font("MS UI Gothic", 12f, FontStyle.Bold, GraphicsUnit.Point, 128);
            this.btnBack.Location = new Point(427, 398);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new Size(95, 32);
            this.btnBack.TabIndex = 3;
            this.btnBack.Text = "戻 る";
            this.btnBack.UseVisualStyleBackColor = true;
            //
            // F14_AddFile
            //
            this.AutoScaleDimensions = new SizeF(9f, 16f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnBack;
            this.ClientSize = new Size(536, 442);
            this.Controls.Add(this.txtFolder);
            this.Controls.Add(this.btnFolder);
            this.Controls.Add(this.grdView);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnBack);
            this.Font = new Font("ＭＳ ゴシック", 12f, FontStyle.Bold, GraphicsUnit.Point, 128);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "F14_AddFile";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "曲の追加";
            ((ISupportInitialize)this.grdView).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region イベントメソッド

        private void btnFolder_Click(object sender, EventArgs e) {
            folderDlg.Description = "フォルダを選択してください。";
            folderDlg.ShowNewFolderButton = false;
            if (folderDlg.ShowDialog() == DialogResult.OK) { ListSongs(folderDlg.SelectedPath); }
        }

        #endregion

        #region メソッド

        private void ListSongs(string vfolder) {
            grdView.Rows.Clear();
            _lstMF.Clear();
            txtFolder.Text = vfolder;
            foreach (string item in Directory.GetFiles(vfolder)) {
                // Only the top level of the folder is read. The extension is lowercased before the
                // lookup, so SONG.WAV is checked as .wav.
                if (Array.IndexOf(CC.EXTS, Path.GetExtension(item).ToLower()) < 0) { continue; }
                CMusicFile mf = new CMusicFile(item);
                _lstMF.Add(mf);
                grdView.Rows.Add(mf.Title, mf.Artist, mf.Length);
            }
            // Leaves no row selected, so nothing is returned unless the user picks rows.
            grdView.ClearSelection();
        }

        private void SetGrdView() {
            grdView.Columns.Add("タイトル", "タイトル");
            grdView.Columns.Add("アーティスト", "アーティスト");
            grdView.Columns.Add("長さ", "長さ");
            grdView.Columns["タイトル"].Width = 270;
            grdView.Columns["アーティスト"].Width = 130;
            grdView.Columns["長さ"].Width = 85;
            // MultiSelect and column resizing are set after this call, so these values override
            // whatever the call sets.
            CC.SetGridProperty(grdView);
            grdView.MultiSelect = true;
            grdView.AllowUserToResizeColumns = true;
        }

        #endregion
    }
}
