/*
 * Drives a small music player window: the user picks either a folder (album mode) or a saved text
 * list (custom-list mode), the grid gets one row per track, and a hidden Windows Media Player
 * control plays the selected row. PlayStart is the one place playback begins; the Start button, a
 * grid click, ToNext and ToPrevious all select a row and call it. While playing, timer1_Tick polls
 * the player to move the progress bar and calls ToNext when a track ends. Each row's volume comes
 * from its 音量 cell scaled by _ratio, which the track bar changes and loading a new list resets to
 * 1. SetGrdView must add the columns before any rows are added, and _eventGrdSelection must be
 * false while rows are being filled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Shell32;
using WMPLib;


namespace BradeLio
{
    public partial class F00_Main : Form
    {
        /// <summary>
        /// Seconds of slack at the end of a track: timer1_Tick advances once duration &lt;=
        /// position + INTERVAL, e.g. duration 245.3 and position 244.5 give 245.5, so the next
        /// track starts.
        /// </summary>
        private const double INTERVAL = 1;
        /// <summary>
        /// Passed to the player's playCount setting in InitializeForm.
        /// </summary>
        private const int    PCOUNT   = 1;

        /// <summary>
        /// Cleared while rows are being added so grdView_SelectionChanged does not read a
        /// half-filled row, whose cells are still null and would throw in ToString.
        /// </summary>
        private bool         _eventGrdSelection = true;
        private double       _max;
        /// <summary>
        /// Multiplier applied to each row's 音量 in PlayStart; set by trkbar_MouseUp and reset to 1
        /// when a new album or list is loaded or the standard volume changes.
        /// </summary>
        private double       _ratio = 1;
        /// <summary>
        /// One ratio per row read from a custom list, index-aligned with the grid rows, so
        /// ResetVolume can recompute 音量 from a new standard volume.
        /// </summary>
        private List<double> _lstVRatio = new List<double>();
        /// <summary>
        /// The 音量 value of the row last started by PlayStart; trkbar_MouseUp divides by it to
        /// derive _ratio.
        /// </summary>
        private int          _volume;
        /// <summary>
        /// True between a mouse press and release on the track bar, so only the release applies a
        /// new volume.
        /// </summary>
        private bool         _trbClicked;

        public F00_Main()
        {
            InitializeComponent();
        }

        private void btnGetAlbum_Click(object sender, EventArgs e)
        {
            var folderStr = Properties.Settings.Default.AlbumFolder;

            // Falls back to the root of drive C when the saved folder no longer exists.
            if (!Directory.Exists(folderStr)) { folderStr = "C:\\"; }

            // The Fcom_FolderDlg dialog is used only when CC.IsWin7 is true and the
            // standard-folder option is off; otherwise the FolderBrowserDialog is shown. Either
            // way GetAlbum runs only on OK.
            if (CC.IsWin7 && !CC.UseFolderDlg)
            {
                using (var f = new Fcom_FolderDlg())
                {
                    f.SelectedPath = folderStr;

                    if (f.ShowDialog() == DialogResult.OK) { GetAlbum(f.SelectedPath); }
                }
            }
            else
            {
                folderDlg.Description       = "フォルダを選択してください。";
                folderDlg.ShowNewFolderButton = false;
                folderDlg.SelectedPath      = folderStr;

                if (folderDlg.ShowDialog() == DialogResult.OK) { GetAlbum(folderDlg.SelectedPath); }
            }
        }

        // 次の曲
        private void btnNext_Click(object sender, EventArgs e)
        {
            // Disabling the timer keeps timer1_Tick from running its end-of-track check until
            // PlayStart enables it again.
            timer1.Enabled = false;

            wmPlayer.Ctlcontrols.stop();

            ToNext();
        }

        private void btnPause_Click(object sender, EventArgs e)
        {
            timer1.Enabled = false;

            // The progress bar keeps its value, so a later Start resumes here because PlayStart
            // seeks to pgbar.Value.
            wmPlayer.Ctlcontrols.pause();

            btnStart.Enabled = true;
            btnPause.Enabled = false;
        }

        private void btnPrevious_Click(object sender, EventArgs e)
        {
            timer1.Enabled = false;

            wmPlayer.Ctlcontrols.stop();

            ToPrevious();
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            PlayStart();
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            timer1.Enabled = false;

            wmPlayer.Ctlcontrols.stop();

            // Zeroing pgbar makes the next PlayStart begin at the start of the track rather than
            // at the paused position.
            pgbar.Value      = 0;
            btnPause.Enabled = false;

            if (grdView.Rows.Count > 0) { btnStart.Enabled = true; }
        }

        private void cbxCustom_SIChanged(object sender, EventArgs e)
        {
            // A SelectedIndex of -1, set by this handler and by Rdo_CheckedChanged, re-enters here
            // and returns at this check.
            if (cbxCustom.SelectedIndex < 0) { return; }

            // List files are named after the combo text plus .txt, matching how FillCbxCustom
            // lists them.
            var fpStr = Path.Combine(CC.CUST_FOLD, cbxCustom.Text + ".txt");

            if (!File.Exists(fpStr))
            {
                // The combo stays red while the message is up, then returns to CC.COL_WIN.
                cbxCustom.BackColor = Color.Red;

                CC.ShowMsg("このリストは存在しません。", "EXC");

                cbxCustom.BackColor = CC.COL_WIN;

                cbxCustom.SelectedIndex = -1;

                return;
            }

            grdView.Rows.Clear();

            wmPlayer.Ctlcontrols.stop();

            pgbar.Value = 0;

            DisableButtons();

            _ratio = 1;

            // Selection events are suppressed while ReadList fills the grid; selecting the first
            // row afterwards fires grdView_SelectionChanged, which fills the labels.
            _eventGrdSelection = false;

            bool resultB;

            ReadList(fpStr, out resultB);

            _eventGrdSelection = true;

            if (resultB)
            {
                grdView.Rows[0].Selected = true;

                // Previous and Next are enabled only when there is more than one track.
                if (grdView.Rows.Count > 1) { btnNext.Enabled = true; btnPrevious.Enabled = true; }

                btnPause.Enabled = false;
                btnStart.Enabled = true;
                trkbar.Value     = 0;
            }
        }

        private void Form_Closing(object sender, FormClosingEventArgs e)
        {
            // Stops only when the player is in a state other than stopped or undefined.
            if (wmPlayer.playState != WMPPlayState.wmppsStopped && wmPlayer.playState != WMPPlayState.wmppsUndefined) { wmPlayer.Ctlcontrols.stop(); }

            _lstVRatio = null;
        }

        private void Form_Load(object sender, EventArgs e)
        {
            CC.SetForm(this);

            var versionStr = Assembly.GetExecutingAssembly().GetName().Version.ToString();

            // Appends the assembly version in parentheses to the window caption.
            Text = Text + " (Ver " + versionStr + ")";

            InitializeForm();
        }

        private void grdView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            timer1.Enabled = false;

            wmPlayer.Ctlcontrols.stop();

            // Zeroing pgbar first makes the clicked row play from its beginning.
            pgbar.Value = 0;

            if (grdView.Rows.Count > 0) { PlayStart(); }
        }

        private void grdView_SelectionChanged(object sender, EventArgs e)
        {
            if (!_eventGrdSelection) { return; }

            int recordI = (grdView.SelectedRows.Count > 0) ? grdView.SelectedRows[0].Index : -1;

            // With no selected row both labels are cleared.
            if (recordI < 0) { lblArtist.Text = string.Empty; lblCurrent.Text = string.Empty; return; }

            lblArtist.Text  = grdView.Rows[recordI].Cells["アーティスト"].Value.ToString();
            lblCurrent.Text = grdView.Rows[recordI].Cells["タイトル"].Value.ToString();
        }

        private void mnuCustom_Click(object sender, EventArgs e)
        {
            using (var f = new F10_CustomList())
            {
                // The editor gets the current list name only in custom-list mode, otherwise an
                // empty string.
                f.CustomList = (rdoCustom.Checked) ? cbxCustom.Text : string.Empty;

                f.ShowDialog();

                if (f.CreatedOrDeleted)
                {
                    FillCbxCustom();

                    // The custom-list radio button stays usable only while at least one list file
                    // exists.
                    rdoCustom.Enabled = (cbxCustom.Items.Count > 0);
                }
            }
        }

        private void mnuStandardFolder_Click(object sender, EventArgs e)
        {
            // btnGetAlbum_Click reads this flag; the choice is also saved to settings so
            // InitializeForm restores it.
            CC.UseFolderDlg = mnuStandardFolder.Checked;

            Properties.Settings.Default.StandardFolder = mnuStandardFolder.Checked;
            Properties.Settings.Default.Save();
        }

        private void mnuVolume_Click(object sender, EventArgs e)
        {
            // The standard volume can be changed only while the player is stopped or undefined.
            if (wmPlayer.playState != WMPPlayState.wmppsStopped && wmPlayer.playState != WMPPlayState.wmppsUndefined)
            {
                var msgStr = "基準音量を設定する際には、演奏を停止してください。";

                CC.ShowMsg(msgStr, "EXC");
            }
            else
            {
                using (var f = new F20_StdVolume())
                {
                    // Places the dialog 200 pixels right of and 40 pixels below the main form's
                    // top-left corner.
                    f.FLeft = this.Left + 200;
                    f.FTop  = this.Top + 40;

                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        // Recomputes 音量 for the loaded rows from the new standard volume and drops
                        // any track bar adjustment.
                        if (grdView.Rows.Count > 0) { ResetVolume(); _ratio = 1; }
                    }
                }
            }
        }

        private void Rdo_CheckedChanged(object sender, EventArgs e)
        {
            var rdo = (RadioButton)sender;

            // Both radio buttons share this handler, and it also fires for the one being
            // unchecked; returning here makes the body run once per switch.
            if (!rdo.Checked) { return; }

            if (wmPlayer.playState != WMPPlayState.wmppsStopped) { wmPlayer.Ctlcontrols.stop(); }

            grdView.Rows.Clear();
            DisableButtons();
            trkbar.Value = 0;

            // Album mode enables browsing and disables the list combo; setting SelectedIndex to -1
            // re-enters cbxCustom_SIChanged, which returns at once.
            if (rdo == rdoAlbum)
            {
                btnGetAlbum.Enabled = true;

                txtAlbum.BackColor = CC.COL_WIN;

                cbxCustom.SelectedIndex = -1;
                cbxCustom.Enabled       = false;
            }
            else
            {
                btnGetAlbum.Enabled = false;

                txtAlbum.BackColor = CC.COL_CTR;
                txtAlbum.Text      = string.Empty;

                cbxCustom.Enabled = true;
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Runs every 500 ms while playing; duration and position are in seconds.
            double durationD = wmPlayer.currentMedia.duration;
            double curPosD   = wmPlayer.Ctlcontrols.currentPosition;

            // Duration is 0 until the media is loaded, so the maximum is changed only once a real
            // length is known.
            if (durationD > 0) { pgbar.Maximum = (int)durationD; }

            pgbar.Value = (int)curPosD;

            _max = Math.Max(_max, curPosD);

            // e.g. position 65.4 and duration 245.3 show 001:05 / 004:05.
            lblTime.Text = MinSec(curPosD) + " / " + MinSec(durationD);

            // Lets pending window messages be processed before the end-of-track check may start
            // the next track.
            Application.DoEvents();

            if (durationD <= curPosD + INTERVAL) { ToNext(); }
        }

        private void trkbar_MouseDown(object sender, MouseEventArgs e)
        {
            _trbClicked = true;
        }

        private void trkbar_MouseUp(object sender, MouseEventArgs e)
        {
            if (_trbClicked)
            {
                // e.g. base _volume 80 dragged to 60 gives _ratio 0.75, so a following row with 音量
                // 40 plays at 30; the _volume > 0 guard avoids dividing by zero before any track
                // has started. The player volume changes only while playing.
                int volume = trkbar.Value;

                lblVolume.Text = volume.ToString();

                if (wmPlayer.playState == WMPPlayState.wmppsPlaying) { wmPlayer.settings.volume = volume; }

                if (_volume > 0) { _ratio = (double)volume / _volume; }

                _trbClicked = false;
            }
        }

        private void trkbar_ValueChanged(object sender, EventArgs e)
        {
            // During a drag the label waits for the release; changes made in code, such as
            // PlayStart moving the bar, update it here.
            if (!_trbClicked) { lblVolume.Text = trkbar.Value.ToString(); }
        }

        private	bool IsExistSong(string vfp, ref List<string> vlstSongs)
        {
            // An empty path returns false and leaves the list untouched; otherwise the list is
            // replaced with the folder's top-level files whose lowercased extension equals an
            // entry of CC.EXTS, in Directory.GetFiles order.
            if (vfp.Length == 0) { return false; }

            vlstSongs = new List<string>();

            string[] files = Directory.GetFiles(vfp);
            int      ext;

            for (int i = 0; i < files.Length; i++)
            {
                    for (ext = 0; ext < CC.EXTS.Length; ext++)
                    {
                        if (Path.GetExtension(files[i]).ToLower() == CC.EXTS[ext])
                        {
                            vlstSongs.Add(files[i]);
                            break;
                        }
                    }
            }

            return (vlstSongs.Count > 0);
        }

        /// <summary>
        /// 分:秒に秒変換して表示する。
        /// </summary>
        /// <param name="vtimeD"></param>
        /// <returns></returns>
        private string MinSec(double vtimeD)
        {
            // Fractional seconds are dropped: 125.7 becomes 2 minutes 5 seconds, shown as 002:05.
            int intSec = (int)vtimeD;
            int intMin = intSec / 60;
                intSec = intSec % 60;

            return intMin.ToString().PadLeft(3, '0') + ":" + intSec.ToString().PadLeft(2, '0');
        }

        private void DisableButtons()
        {
            btnNext.Enabled     = false;
            btnPause.Enabled    = false;
            btnPrevious.Enabled = false;
            btnStart.Enabled    = false;
        }

        private void FillCbxCustom()
        {
            cbxCustom.Items.Clear();

            // With no list folder the combo simply stays empty.
            if (!Directory.Exists(CC.CUST_FOLD)) { return; }

            var files    = Directory.GetFiles(CC.CUST_FOLD);
            var extension = string.Empty;

            for (int i = 0; i < files.Length; i++)
            {
                extension = Path.GetExtension(files[i]).ToLower();

                // Items hold the name without extension; cbxCustom_SIChanged adds .txt back.
                if (extension == ".txt") { cbxCustom.Items.Add(Path.GetFileNameWithoutExtension(files[i])); }
            }
        }

        private void GetAlbum(string vfolderFP)
        {
            // The grid, player, progress bar and buttons are reset before scanning, so a folder
            // without songs leaves an empty list.
            grdView.Rows.Clear();

            wmPlayer.Ctlcontrols.stop();

            pgbar.Value = 0;

            DisableButtons();

            _ratio = 1;

            List<string> lstWorks = new List<string>();

            bool blnRes = IsExistSong(vfolderFP, ref lstWorks);

            if (blnRes)
            {
                _eventGrdSelection = false;

                PutData2GrdView(lstWorks);

                _eventGrdSelection = true;

                // Selecting the first row after the flag is restored fires
                // grdView_SelectionChanged to fill the labels.
                grdView.Rows[0].Selected = true;

                if (grdView.Rows.Count > 1) { btnNext.Enabled = true; btnPrevious.Enabled = true; }

                btnPause.Enabled = false;
                btnStart.Enabled = true;

                txtAlbum.Text = Path.GetFileName(vfolderFP);

                // The folder is saved only when it held playable files and becomes the starting
                // folder for the next browse.
                Properties.Settings.Default.AlbumFolder = vfolderFP;
                Properties.Settings.Default.Save();
                trkbar.Value = 0;
            }
            else
            {
                txtAlbum.Text   = string.Empty;
                lblArtist.Text  = string.Empty;
                lblCurrent.Text = string.Empty;

                grdView.DataSource = null;
            }
        }

        private void GetDetail(string vfp)
        {
            string folderStr = Path.GetDirectoryName(vfp);
            string fileStr   = Path.GetFileName(vfp);

            // One row is appended per file, its 音量 starting at the standard volume.
            grdView.Rows.Add();

            var lastRow = grdView.Rows[grdView.Rows.Count - 1];

            lastRow.Cells["ファイルFP"].Value = vfp;
            lastRow.Cells["音量"].Value       = Properties.Settings.Default.StandardVolume;

            Shell32.ShellClass sh  = new Shell32.ShellClass();
            Shell32.Folder     dir = sh.NameSpace(folderStr);
            Shell32.FolderItem itm = dir.ParseName(fileStr);

            int count = 0;

            // Shell column indexes 0 to 299 are scanned: GetDetailsOf with null returns the header
            // of column i and with the item returns this file's value. The loop returns once all
            // three wanted headers have been found.
            for (int i = 0; i < 300; i++)
            {
                string detailStr = dir.GetDetailsOf(null, i);

                if (detailStr == "タイトル")
                {
                    lastRow.Cells[detailStr].Value = dir.GetDetailsOf(itm, i);

                    count++;
                }
                else if (detailStr == CC.ClmArtist)
                {
                    // CC.ClmArtist holds the artist header name chosen in InitializeForm, while
                    // the value always goes to the アーティスト grid column.
                    lastRow.Cells["アーティスト"].Value = dir.GetDetailsOf(itm, i);

                    count++;
                }
                else if (detailStr == "長さ")
                {
                    lastRow.Cells[detailStr].Value = dir.GetDetailsOf(itm, i);

                    count++;
                }

                if (count >= 3) { return; }
            }
        }

        private void InitializeForm()
        {
            // Must run first, because the artist header and the folder menu below depend on
            // CC.IsWin7.
            SetIsWin7();

            CC.ClmArtist = CC.IsWin7 ? "参加アーティスト" : "アーティスト";

            if (!CC.IsWin7) { mnuStandardFolder.Enabled = false; }

            CC.UseFolderDlg = mnuStandardFolder.Checked = Properties.Settings.Default.StandardFolder;

            txtAlbum.ReadOnly = true;
            txtAlbum.TabStop  = false;
            // Checking the album button runs Rdo_CheckedChanged, which puts the form into album
            // mode.
            rdoAlbum.Checked  = true;

            FillCbxCustom();

            rdoCustom.Enabled = (cbxCustom.Items.Count > 0);

            DisableButtons();

            timer1.Enabled = false;
            trkbar.Value   = 0;

            // Every later cell access by column name depends on these columns existing.
            SetGrdView();

            // プレイヤー設定
            wmPlayer.settings.autoStart = false;
            // With autoStart off, assigning URL in PlayStart loads a file without playing it until
            // play() is called.
            wmPlayer.settings.playCount = PCOUNT;
        }

        // 再生スタート
        private void PlayStart()
        {
            // Does nothing when no row is selected.
            if (grdView.SelectedRows.Count == 0) { return; }

            DataGridViewRow row     = grdView.Rows[grdView.SelectedRows[0].Index];
            string          fileFP  = row.Cells["ファイルFP"].Value.ToString();
            string          artistS = row.Cells["アーティスト"].Value.ToString();
            string          titleS  = row.Cells["タイトル"].Value.ToString();

            // A missing file stops the timer and clears the labels, leaving the player and buttons
            // as they were.
            if (!File.Exists(fileFP))
            {
                timer1.Enabled  = false;

                lblArtist.Text  = string.Empty;
                lblCurrent.Text = string.Empty;

                string msgS = "「" + titleS + "」用の次のファイルが見つかりません。" + CC.NL + CC.NL + "「" + fileFP + "」";
                CC.ShowMsg(msgS, "EXC");
            }
            else
            {
                lblArtist.Text  = artistS;
                lblCurrent.Text = titleS;

                // Lets the labels repaint before the file is loaded.
                Application.DoEvents();

                wmPlayer.URL = fileFP;

                _volume      = Convert.ToInt32(row.Cells["音量"].Value);
               // e.g. 音量 80 with _ratio 1.5 gives 120, capped at 100.
               int volume    = (int)Math.Round(_volume * _ratio);
                   volume    = Math.Min(volume, 100);

               wmPlayer.settings.volume = volume;

               // Because _trbClicked is false here, trkbar_ValueChanged updates lblVolume to
               // match.
               trkbar.Value     = volume;

               // Seeks to the progress bar's value: 0 after Stop, Next, Previous or a cell click,
               // the last position after Pause.
               int wkCurPosI    = pgbar.Value;

               wmPlayer.Ctlcontrols.play();

               wmPlayer.Ctlcontrols.currentPosition = wkCurPosI;

               btnStart.Enabled = false;
               btnPause.Enabled = true;
               timer1.Enabled   = true;
            }
        }

        private void PutData2GrdView(List<string> vlstSongs)
        {
            for (int i = 0; i < vlstSongs.Count; i++) { GetDetail(vlstSongs[i]); }
        }

        private void ReadList(string vfp, out bool vresult)
        {
            vresult = false;

            grdView.Rows.Clear();

            int stdVol = Properties.Settings.Default.StandardVolume;
            int count  = 0;

            using (var sr = new StreamReader(vfp, Encoding.Default))
            {
                try
                {
                    _lstVRatio.Clear();

                    while (sr != null)
                    {
                        string lineReadS = sr.ReadLine();

                        if (lineReadS == null) { break; }

                        string[] words = lineReadS.Split(new string[] { ">?<" }, StringSplitOptions.None);

                        grdView.Rows.Add();

                        int lastI = grdView.Rows.Count - 1;

                        grdView[0, lastI].Value = words[0];
                        grdView[1, lastI].Value = words[1];
                        grdView[2, lastI].Value = words[2];

                        double ratio = Convert.ToDouble(words[3]);

                        // e.g. standard volume 80 and ratio 0.5 give 音量 40; fractions are
                        // truncated.
                        grdView[3, lastI].Value = (int)(stdVol * ratio);

                        _lstVRatio.Add(ratio);

                        grdView[4, lastI].Value = words[4];

                        count++;

                        // count is checked after incrementing, so reading ends after the 501st
                        // row.
                        if (count > 500) { CC.ShowMsg("count > 500", "EXC"); break; }
                    }
                }
                catch (Exception ex)
                {
                    CC.ShowMsg(ex.Message, "EXC");
                    grdView.Rows.Clear();
                    return;
                }
                finally
                {
                    sr.Close();
                }
            }

            // vresult becomes true only when at least one row was read.
            if (count > 0) { vresult = true; }
            else { CC.ShowMsg("このカスタムリストには有効なタイトルはありません。", "EXC"); }
        }

        private void ResetVolume()
        {
            var volI = Properties.Settings.Default.StandardVolume;

            if (rdoAlbum.Checked)
            {
                // Album rows all get the standard volume; custom-list rows get it scaled by their
                // stored ratio.
                for (int i = 0; i < grdView.Rows.Count; i++) { grdView.Rows[i].Cells["音量"].Value = volI; }
            }
            else if (rdoCustom.Checked)
            {
                for (int i = 0; i < grdView.Rows.Count; i++) { grdView.Rows[i].Cells["音量"].Value = volI * _lstVRatio[i]; }
            }
        }

        private void SetGrdView()
        {
            // Column order matters: ReadList writes cells by index 0 to 4 in this order.
            grdView.Columns.Add("タイトル", "タイトル");
            grdView.Columns.Add("アーティスト", "アーティスト");
            grdView.Columns.Add("長さ", "長さ");
            grdView.Columns.Add("音量", "音量");
            grdView.Columns.Add("ファイルFP", "ファイルFP");

            grdView.Columns["タイトル"].Width             = 270;
            grdView.Columns["アーティスト"].Width          =  120;
            grdView.Columns["長さ"].Width                 =  85;
            grdView.Columns["音量"].Width                 =  50;
            // Hidden, but PlayStart reads the file path from it.
            grdView.Columns["ファイルFP"].Visible          =  false;

            CC.SetGridProperty(grdView);

            grdView.AllowUserToResizeColumns = true;
        }

        /// <summary>
        /// OSのバージョンがWindows7の場合BooleanをtrueにセットするUserProperty
        /// </summary>
        private void SetIsWin7()
        {
            var osVers = Environment.OSVersion;
            var platform = osVers.Platform;
            var major = osVers.Version.Major;

            // True for any Windows NT with major version 6, whatever the minor version.
            CC.IsWin7 = platform == PlatformID.Win32NT && major == 6;
        }

        private void ToNext()
		{
            // Zeroing pgbar makes PlayStart start the new track from its beginning.
            pgbar.Value = 0;

            int rowCount;

            // With a single row the same track is restarted.
            if ((rowCount = grdView.Rows.Count) == 0) { return; }
            else if (rowCount == 1) { wmPlayer.Ctlcontrols.stop(); PlayStart(); return; }
            else
            {
                int r    = (grdView.SelectedRows.Count > 0) ? grdView.SelectedRows[0].Index : -1;
                int next = 0;

                // e.g. with 5 rows, r 4 wraps to row 0 and r 2 moves to row 3; no selection (r -1)
                // also goes to row 0.
                if (r == rowCount - 1) { grdView.Rows[0].Selected    = true; }
                else                 { grdView.Rows[r + 1].Selected = true; next = r + 1; }

                // Scrolls so the newly selected row is the first one shown.
                grdView.FirstDisplayedScrollingRowIndex = next;

                PlayStart();
            }
		}

        // 前の曲
		private void ToPrevious()
		{
            pgbar.Value = 0;

            int rowCount;

            // Nothing happens with zero or one rows.
            if ((rowCount = grdView.Rows.Count) <= 1) { return; }

            // e.g. with 5 rows, r 0 wraps to row 4 and r 3 moves to row 2; no selection counts as
            // row 0.
            int r    = (grdView.SelectedRows.Count > 0) ? grdView.SelectedRows[0].Index : 0;
            int next = rowCount - 1;

            if (r == 0) { grdView.Rows[rowCount - 1].Selected = true; }
            else        { grdView.Rows[r - 1].Selected      = true; next = r - 1; }

            grdView.FirstDisplayedScrollingRowIndex = next;

            PlayStart();
		}
	}
}
