/*
 * Checks the main window end to end: its state at start, album loading, playback with wrap-around
 * and auto-advance, the volume trackbar, custom lists and their errors, the standard-volume
 * dialog, the folder-dialog setting and several CC helpers. Tests call handlers by name or act on
 * controls, then assert on grid cells, control states, the media player's state and saved
 * settings. Settings.Default.Reload is used to prove that a setting was saved to storage, not only
 * changed in memory.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AxWMPLib;
using WMPLib;
using Xunit;

namespace BradeLio.Tests
{
    /// <summary>
    /// メイン画面（F00_Main）の仕事 1〜7
    /// </summary>
    public class MainTests
    {
        public MainTests() { Ui.Reset(); }

        private static DataGridView Grid(Form f) { return Ui.Get<DataGridView>(f, "grdView"); }

        private static AxWindowsMediaPlayer Player(Form f) { return Ui.Get<AxWindowsMediaPlayer>(f, "wmPlayer"); }

        /// <summary>
        /// Returns the index of the first selected row. With nothing selected, the collection's
        /// indexer throws, so use this only where a selection is expected.
        /// </summary>
        private static int Selected(Form f) { return Grid(f).SelectedRows[0].Index; }

        private static string Cell(Form f, int row, string clm) { return Grid(f).Rows[row].Cells[clm].Value.ToString(); }

        [Fact]
        public void Start_OpensInAlbumModeWithCustomListsFromTheFolder()
        {
            using (var m = Ui.NewMain())
            {
                Assert.StartsWith("簡易音楽プレーヤー (Ver ", m.Text);
                Assert.True(Ui.Get<RadioButton>(m, "rdoAlbum").Checked);
                // With no list files present, custom mode is expected to be disabled; the second
                // window, opened after one list is written, expects it enabled.
                Assert.False(Ui.Get<RadioButton>(m, "rdoCustom").Enabled);

                foreach (var btn in new[] { "btnStart", "btnPause", "btnNext", "btnPrevious" }) { Assert.False(Ui.Get<Button>(m, btn).Enabled); }
            }

            Ui.WriteList("好きな曲", "t>?<a>?<00:00:01>?<1>?</x.wav");

            using (var m = Ui.NewMain())
            {
                Assert.True(Ui.Get<RadioButton>(m, "rdoCustom").Enabled);
                // Only the list's name is expected in the combo, matching the name it was written
                // under.
                Assert.Equal(new object[] { "好きな曲" }, Ui.Get<ComboBox>(m, "cbxCustom").Items.Cast<object>());
            }
        }

        [Fact]
        public void Album_ListsTheFolderSongsWithTagsAndRemembersTheFolder()
        {
            var dir = Ui.MakeAlbum(2, 3);

            Properties.Settings.Default.AlbumFolder    = dir;
            Properties.Settings.Default.StandardVolume = 40;

            using (var m = Ui.NewMain())
            {
                // 参照：フォルダーダイアログは前回のフォルダーで開く
                Ui.Run(() => Ui.Call(m, "btnGetAlbum_Click"), f => f.AcceptButton.PerformClick());

                Assert.Equal(2, Grid(m).Rows.Count);
                Assert.Equal(0, Selected(m));

                for (int r = 0; r < 2; r++)
                {
                    // Row order is not assumed: each row's song number is taken from its ファイルFP
                    // path.
                    var i = Cell(m, r, "ファイルFP").EndsWith("Song0.wav") ? 0 : 1;

                    Assert.Equal("曲" + i, Cell(m, r, "タイトル"));
                    Assert.Equal("歌手" + i, Cell(m, r, "アーティスト"));
                    // Song i is expected to last i + 2 seconds: 00:00:02 for Song0 and 00:00:03
                    // for Song1.
                    Assert.Equal("00:00:0" + (i + 2), Cell(m, r, "長さ"));
                    // A StandardVolume of 40 times a folder song's ratio of 1 gives 40.
                    Assert.Equal("40", Cell(m, r, "音量"));
                }

                // Only the folder's last path segment is shown, not the full path.
                Assert.Equal(Path.GetFileName(dir), Ui.Get<TextBox>(m, "txtAlbum").Text);
                Assert.True(Ui.Get<Button>(m, "btnStart").Enabled);

                // Reload drops in-memory values and rereads the saved ones, so a match shows that
                // the folder was saved.
                Properties.Settings.Default.Reload();
                Assert.Equal(dir, Properties.Settings.Default.AlbumFolder);

                // 曲のないフォルダーはリストを消す
                Ui.Call(m, "GetAlbum", Ui.MakeAlbum());

                // A folder without songs clears the grid and the album name and disables btnStart.
                Assert.Equal(0, Grid(m).Rows.Count);
                Assert.Equal(string.Empty, Ui.Get<TextBox>(m, "txtAlbum").Text);
                Assert.False(Ui.Get<Button>(m, "btnStart").Enabled);
            }
        }

        [Fact]
        public void Playback_PlaysPausesStepsRoundAndMovesOnWhenASongEnds()
        {
            var m   = Ui.NewMain();
            var wmp = Player(m);
            var lbl = Ui.Get<Label>(m, "lblCurrent");

            Ui.Call(m, "GetAlbum", Ui.MakeAlbum(30, 30, 30));
            Ui.Call(m, "btnStart_Click");

            Assert.Equal(WMPPlayState.wmppsPlaying, wmp.playState);
            Assert.Equal(Cell(m, 0, "タイトル"), lbl.Text);
            Assert.False(Ui.Get<Button>(m, "btnStart").Enabled);
            // The total is shown as three-digit minutes and two-digit seconds, so a 30-second song
            // ends in " / 000:30".
            Assert.True(Ui.Wait(() => Ui.Get<Label>(m, "lblTime").Text.EndsWith(" / 000:30")));

            Ui.Call(m, "btnPause_Click");
            var pos = wmp.Ctlcontrols.currentPosition;
            Ui.Wait(() => false, 200);
            Assert.Equal(WMPPlayState.wmppsPaused, wmp.playState);
            Assert.True(pos > 0);
            // Read just after pausing and again later, the position must be above zero and
            // unchanged: the song played and then stopped moving.
            Assert.Equal(pos, wmp.Ctlcontrols.currentPosition);

            // ≪ は先頭から末尾へ、≫ は末尾から先頭へ回る
            Ui.Call(m, "btnPrevious_Click");
            Assert.Equal(2, Selected(m));
            Assert.Equal(WMPPlayState.wmppsPlaying, wmp.playState);
            Ui.Call(m, "btnNext_Click");
            Assert.Equal(0, Selected(m));
            Ui.Call(m, "btnNext_Click");
            // After wrapping to row 0, a second ≫ moves on to row 1 as usual and updates the
            // current-song label.
            Assert.Equal(1, Selected(m));
            Assert.Equal(Cell(m, 1, "タイトル"), lbl.Text);

            // 行のクリックでその曲を演奏する
            Ui.Click(Grid(m), 0, 2);
            // The clicked row plays at once: the player's URL becomes that row's ファイルFP cell.
            Assert.Equal(Cell(m, 2, "ファイルFP"), wmp.URL);
            Assert.Equal(Cell(m, 2, "タイトル"), lbl.Text);

            // Ctrl+クリックで選択が外れても、≫ は先頭の曲へ、≪ は末尾の曲へ
            Grid(m).ClearSelection();
            Ui.Call(m, "btnNext_Click");
            Assert.Equal(0, Selected(m));
            Grid(m).ClearSelection();
            Ui.Call(m, "btnPrevious_Click");
            Assert.Equal(2, Selected(m));

            // 曲が終わると次の曲へ
            wmp.Ctlcontrols.currentPosition = 29.5;
            // Row 2 was playing. Jumping to 29.5 s of its 30 s lets it end, so play wraps to row 0
            // and keeps playing.
            Assert.True(Ui.Wait(() => Selected(m) == 0));
            Assert.Equal(WMPPlayState.wmppsPlaying, wmp.playState);

            Ui.Call(m, "btnStop_Click");
            Assert.Equal(WMPPlayState.wmppsStopped, wmp.playState);
            // Stopping is expected to reset the progress bar to 0 and enable btnStart again.
            Assert.Equal(0, Ui.Get<ProgressBar>(m, "pgbar").Value);
            Assert.True(Ui.Get<Button>(m, "btnStart").Enabled);

            // 選択のないときの ＞ は何もしない
            Grid(m).ClearSelection();
            Ui.Call(m, "btnStart_Click");
            Assert.Equal(WMPPlayState.wmppsStopped, wmp.playState);
            Grid(m).Rows[0].Selected = true;

            // 画面を閉じると演奏は止まる
            Ui.Call(m, "btnStart_Click");
            m.Close();
            Assert.Equal(WMPPlayState.wmppsStopped, wmp.playState);
        }

        [Fact]
        public void Volume_TrackBarSetsTheVolumeNowAndTheRatioForTheNextSongs()
        {
            using (var m = Ui.NewMain())
            {
                var trk = Ui.Get<TrackBar>(m, "trkbar");

                Ui.Call(m, "GetAlbum", Ui.MakeAlbum(30, 30));

                // まだ曲を演奏していないときに動かしても、曲はその音量で始まる
                Ui.Call(m, "trkbar_MouseDown", trk, null);
                // The trackbar moves to 30 before anything plays, yet the first song is expected
                // to start at 50, not 30.
                trk.Value = 30;
                Ui.Call(m, "trkbar_MouseUp", trk, null);

                Ui.Call(m, "btnStart_Click");
                Assert.Equal(50, Player(m).settings.volume);

                Ui.Call(m, "trkbar_MouseDown", trk, null);
                trk.Value = 80;
                Ui.Call(m, "trkbar_MouseUp", trk, null);

                // While a song plays, the trackbar sets the player volume and the label at once.
                Assert.Equal(80, Player(m).settings.volume);
                Assert.Equal("80", Ui.Get<Label>(m, "lblVolume").Text);

                Ui.Call(m, "btnNext_Click");
                // The next song is also expected at 80, rather than back at 50.
                Assert.Equal(80, Player(m).settings.volume);
            }
        }

        [Fact]
        public void CustomList_ListsTheSongsAtStandardVolumeTimesTheirRatio()
        {
            var dir = Ui.MakeAlbum(30, 30);

            // Ratios of 1.5 and 0.5 against a standard volume of 50 are expected to give 75 and
            // 25.
            Ui.WriteList("夜", "A>?<a>?<00:00:30>?<1.5>?<" + Path.Combine(dir, "Song0.wav"), "B>?<b>?<00:00:30>?<0.5>?<" + Path.Combine(dir, "Song1.wav"));

            using (var m = Ui.NewMain())
            {
                Ui.Get<RadioButton>(m, "rdoCustom").Checked = true;
                Ui.Get<ComboBox>(m, "cbxCustom").SelectedIndex = 0;

                Assert.Equal(new[] { "A", "B" }, Enumerable.Range(0, Grid(m).Rows.Count).Select(r => Cell(m, r, "タイトル")));
                Assert.Equal("75", Cell(m, 0, "音量"));
                Assert.Equal("25", Cell(m, 1, "音量"));

                Ui.Call(m, "btnStart_Click");
                Assert.Equal(75, Player(m).settings.volume);
            }
        }

        [Fact]
        public void CustomList_AListThatHasGoneOrABrokenLineGivesAMessage()
        {
            Ui.WriteList("消える", "A>?<a>?<00:00:30>?<1>?</x.wav");
            Ui.WriteList("壊れた", "A>?<a>?<00:00:30");

            using (var m = Ui.NewMain())
            {
                var cbx = Ui.Get<ComboBox>(m, "cbxCustom");

                Ui.Get<RadioButton>(m, "rdoCustom").Checked = true;
                // The file is deleted after the window has listed its name, so the name is still
                // offered while the file is gone.
                File.Delete(Path.Combine(CC.CUST_FOLD, "消える.txt"));

                Ui.Run(() => cbx.SelectedItem = "消える", Ui.OK);
                Assert.Equal("このリストは存在しません。", Ui.Messages.Last());
                // A missing list is expected to clear the combo's selection.
                Assert.Equal(-1, cbx.SelectedIndex);

                Ui.Run(() => cbx.SelectedItem = "壊れた", Ui.OK);
                // The broken line has only three of the five fields. Two messages in total means
                // one for this line, after the missing-list message.
                Assert.Equal(2, Ui.Messages.Count);
                Assert.Equal(0, Grid(m).Rows.Count);
                Assert.False(Ui.Get<Button>(m, "btnStart").Enabled);
            }
        }

        [Fact]
        public void StdVolume_SavedAndFollowedByTheList_RefusedWhilePlaying()
        {
            using (var m = Ui.NewMain())
            {
                Ui.Call(m, "GetAlbum", Ui.MakeAlbum(30, 30));

                Ui.Run(() => Ui.Call(m, "mnuVolume_Click"), f =>
                {
                    var nud = Ui.Get<NumericUpDown>(f, "nudVolume");

                    // The dialog is expected to open showing the current standard volume, 50.
                    Assert.Equal(50, nud.Value);
                    nud.Value = 70;
                    Ui.Get<Button>(f, "btnSet").PerformClick();
                });

                Properties.Settings.Default.Reload();
                Assert.Equal(70, Properties.Settings.Default.StandardVolume);
                // Row 1 follows the new standard at once: 70 × ratio 1 = 70.
                Assert.Equal("70", Cell(m, 1, "音量"));

                Ui.Call(m, "btnStart_Click");
                Ui.Run(() => Ui.Call(m, "mnuVolume_Click"), Ui.OK);
                // Single requires exactly one message in the whole test: this refusal, with none
                // from the earlier save.
                Assert.Equal("基準音量を設定する際には、演奏を停止してください。", Ui.Messages.Single());
            }
        }

        [Fact]
        public void FolderDialogSetting_KeptAcrossStartsAndChoosesTheDialog()
        {
            Properties.Settings.Default.StandardFolder = true;
            Properties.Settings.Default.Save();

            using (var m = Ui.NewMain())
            {
                var mnu = Ui.Get<ToolStripMenuItem>(m, "mnuStandardFolder");

                Assert.True(mnu.Checked);
                Assert.True(CC.UseFolderDlg);
                // The item is expected to be disabled here, so the test sets Checked and calls the
                // click handler itself.
                Assert.False(mnu.Enabled);

                // Windows 7 では設定で開くダイアログが変わる
                CC.IsWin7 = true;
                string standard = null, own = null;

                Ui.Run(() => Ui.Call(m, "btnGetAlbum_Click"), f => { standard = f.Text; Ui.Cancel(f); });

                mnu.Checked = false;
                Ui.Call(m, "mnuStandardFolder_Click");
                Ui.Run(() => Ui.Call(m, "btnGetAlbum_Click"), f => { own = f.Text; Ui.Cancel(f); });

                Assert.Equal("フォルダを選択してください。", own);
                Assert.NotEqual(standard, own);

                Properties.Settings.Default.Reload();
                // After Reload the saved value is expected to be false, which shows that the
                // handler saved the change.
                Assert.False(Properties.Settings.Default.StandardFolder);
            }
        }

        [Fact]
        public void CC_FileNameCheckQuestionsAndEnterKey()
        {
            using (var f = new Form())
            {
                var txt1 = new TextBox();
                var txt2 = new TextBox { TabIndex = 1 };

                f.Controls.AddRange(new Control[] { txt1, txt2 });
                // Control.Focus only succeeds on a visible control, so the form is shown before
                // focus is tested.
                f.Show();

                Assert.True(CC.CheckNoInvalidFileNameChars(txt1, "春の歌"));

                bool ok = true;
                Ui.Run(() => ok = CC.CheckNoInvalidFileNameChars(txt1, "春/歌"), Ui.OK);
                Assert.False(ok);
                Assert.Contains("「/」", Ui.Messages.Single());
                Assert.Equal(CC.COL_WIN, txt1.BackColor);

                bool canceled = false;
                Ui.Run(() => canceled = CC.MsgCanceled("q"), Ui.Cancel);
                Assert.True(canceled);
                // With the extra true argument, the box is expected to default to its second
                // button.
                Ui.Run(() => canceled = CC.MsgCanceled("q", true), b => { Assert.Equal(MessageBoxDefaultButton.Button2, Ui.Get(b, "msgbox_default")); Ui.OK(b); });
                Assert.False(canceled);

                txt1.Focus();
                var e = new KeyEventArgs(Keys.Enter);
                CC.CtrlKeyDown(f, e);
                // Enter is expected to be marked handled and to move focus from txt1 (TabIndex 0)
                // to txt2 (TabIndex 1). Shift+Enter moves focus back.
                Assert.True(e.Handled);
                Assert.Same(txt2, f.ActiveControl);
                CC.CtrlKeyDown(f, new KeyEventArgs(Keys.Enter | Keys.Shift));
                Assert.Same(txt1, f.ActiveControl);
            }
        }
    }
}
