/*
 * Exercises the custom-list editor opened from the main window: creating, editing and deleting
 * lists and the checks that guard them. Each test acts on the editor's controls or handlers inside
 * the callback given to Editor. It then asserts on the messages shown, the grids and combo boxes
 * of both windows and, where relevant, the list files under CC.CUST_FOLD. Line builds the expected
 * file lines, and AddSongs picks songs from the three-song folder in _dir.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace BradeLio.Tests
{
    /// <summary>
    /// カスタムリスト編集（F10_CustomList）の仕事 8〜10 と、それを守るチェック
    /// </summary>
    public class CustomListTests
    {
        /// <summary>
        /// Shared by every test in the class; AddSongs expects this folder to show exactly three
        /// songs.
        /// </summary>
        private readonly string _dir = Ui.MakeAlbum(30, 30, 30);

        public CustomListTests() { Ui.Reset(); }

        private static DataGridView Grid(Form f) { return Ui.Get<DataGridView>(f, "grdView"); }

        private static string[] Titles(Form f) { return Grid(f).Rows.Cast<DataGridViewRow>().Select(r => r.Cells["タイトル"].Value.ToString()).ToArray(); }

        private static object[] Lists(Form f) { return Ui.Get<ComboBox>(f, "cbxCustom").Items.Cast<object>().ToArray(); }

        /// <summary>
        /// Builds a list-file line whose fields are joined by &gt;?&lt;: title, artist, length,
        /// ratio, path. Line(2, "1") gives 曲2&gt;?&lt;歌手2&gt;?&lt;00:00:30&gt;?&lt;1&gt;?&lt;
        /// followed by the path of Song2.wav in _dir.
        /// </summary>
        private string Line(int i, string ratio) { return "曲" + i + ">?<歌手" + i + ">?<00:00:30>?<" + ratio + ">?<" + Path.Combine(_dir, "Song" + i + ".wav"); }

        /// <summary>
        /// メイン画面のメニューからカスタムリスト編集を開き、edit で操作する。
        /// </summary>
        private static void Editor(F00_Main m, Action<Form> edit) { Ui.Run(() => Ui.Call(m, "mnuCustom_Click"), edit); }

        /// <summary>
        /// 追加（F14_AddFile）で、フォルダーの曲のうち rows の行を選んで追加する。選んだ曲のタイトルを返す。
        /// </summary>
        private string[] AddSongs(Form f, params int[] rows)
        {
            string[] titles = null;

            Ui.Run(() => Ui.Call(f, "btnAddFile_Click"), a =>
            {
                Ui.Call(a, "ListSongs", _dir);
                Assert.Equal(3, Grid(a).Rows.Count);

                // Rows are selected by index, and their titles are captured before 追加 is pressed,
                // in the order given in rows.
                foreach (int r in rows) { Grid(a).Rows[r].Selected = true; }

                titles = rows.Select(r => Titles(a)[r]).ToArray();
                Ui.Get<Button>(a, "btnAdd").PerformClick();
            });

            return titles;
        }

        [Fact]
        public void Create_WritesTheListOfAddedSongsThatTheMainWindowThenPlays()
        {
            using (var m = Ui.NewMain())
            {
                string[] added = null;

                Editor(m, f =>
                {
                    Ui.Get<TextBox>(f, "txtNew").Text = "新しいリスト";
                    added = AddSongs(f, 0, 2);

                    // Two messages are expected in order: the confirmation before writing and the
                    // completion notice.
                    Ui.Run(() => Ui.Call(f, "btnCreate_Click"), Ui.OK, Ui.OK);
                    Assert.Equal(new[] { "[新しいリスト] のリストを作成します。", "リスト作成完了。" }, Ui.Messages);
                    Assert.Equal(new object[] { "新しいリスト" }, Lists(f));

                    Ui.Call(f, "btnBack_Click");
                });

                // The new name must also reach the main window's combo after the editor closes.
                Assert.Equal(new object[] { "新しいリスト" }, Lists(m));

                Ui.Get<RadioButton>(m, "rdoCustom").Checked = true;
                Ui.Get<ComboBox>(m, "cbxCustom").SelectedIndex = 0;

                Assert.Equal(added, Titles(m));
                // 50 equals StandardVolume's default of 50 times a ratio of 1, which is the value
                // a newly added song starts with.
                Assert.Equal("50", Grid(m).Rows[1].Cells["音量"].Value.ToString());
            }
        }

        [Fact]
        public void Edit_ReordersEditsAndRemovesSongsThenRewritesTheList()
        {
            Ui.WriteList("編集", Line(0, "1"), Line(1, "1"), Line(2, "1"));

            using (var m = Ui.NewMain())
            {
                Editor(m, f =>
                {
                    var g = Grid(f);

                    Ui.Get<RadioButton>(f, "rdoEdit").Checked = true;
                    Ui.Get<ComboBox>(f, "cbxCustom").SelectedItem = "編集";
                    Assert.Equal(new[] { "曲0", "曲1", "曲2" }, Titles(f));

                    g.Rows[0].Selected = true;
                    Ui.Call(f, "btnDown_Click");
                    Assert.Equal(new[] { "曲1", "曲0", "曲2" }, Titles(f));

                    Ui.Run(() => Ui.Call(f, "btnEditFile_Click"), e =>
                    {
                        var ed = (F12_EditCustom)e;

                        // The editor is expected to open on 曲0, the song that was just moved down
                        // to row 1, so the edit acts on the moved row.
                        Assert.Equal("曲0", ed.Title);
                        ed.Title = "曲ゼロ";
                        ed.Ratio = 1.5m;
                        Ui.Get<Button>(e, "btnUpdate").PerformClick();
                    });

                    g.Rows[2].Selected = true;
                    // The order is 曲1, 曲0, 曲2. Moving the last row up gives 曲1, 曲2, 曲ゼロ, and
                    // removing row 0 then leaves 曲2, 曲ゼロ.
                    Ui.Call(f, "btnUp_Click");
                    g.Rows[0].Selected = true;
                    Ui.Run(() => Ui.Call(f, "btnRemoveFile_Click"), Ui.OK);
                    Ui.Run(() => Ui.Call(f, "btnUpdate_Click"), Ui.OK, Ui.OK);

                    Assert.Equal("リスト更新完了。", Ui.Messages.Last());

                    // 行を選んだあと曲を追加すると選択が外れる：編集・Remove は何もしない
                    Ui.Click(g, 0, 0);
                    AddSongs(f, 1);
                    Ui.Run(() => Ui.Get<Button>(f, "btnEditFile").PerformClick());
                    Ui.Run(() => Ui.Get<Button>(f, "btnRemoveFile").PerformClick());
                    // Two songs remained after the update and one was added, so 3 rows show that
                    // neither button removed anything.
                    Assert.Equal(3, g.Rows.Count);

                    Ui.Run(() => Ui.Call(f, "btnBack_Click"), Ui.OK);
                });
            }

            // The list is stored as its name plus .txt under CC.CUST_FOLD. The edited song keeps
            // its path but carries the new title and ratio 1.5.
            Assert.Equal(new[] { Line(2, "1"), Line(0, "1.5").Replace("曲0", "曲ゼロ") }, File.ReadAllLines(Path.Combine(CC.CUST_FOLD, "編集.txt")));
        }

        [Fact]
        public void Delete_RemovesTheListFileAndItsName()
        {
            Ui.WriteList("消す", Line(0, "1"));
            Ui.WriteList("残す", Line(1, "1"));

            using (var m = Ui.NewMain())
            {
                Editor(m, f =>
                {
                    Ui.Get<RadioButton>(f, "rdoEdit").Checked = true;
                    Ui.Get<ComboBox>(f, "cbxCustom").SelectedItem = "消す";
                    Ui.Run(() => Ui.Call(f, "btnDeleteList_Click"), Ui.OK);

                    // The name must leave the file system and the editor's combo, and after the
                    // editor closes, the main window's combo as well.
                    Assert.False(File.Exists(Path.Combine(CC.CUST_FOLD, "消す.txt")));
                    Assert.Equal(new object[] { "残す" }, Lists(f));

                    Ui.Call(f, "btnBack_Click");
                });

                Assert.Equal(new object[] { "残す" }, Lists(m));
            }
        }

        [Fact]
        public void Checks_GuardTheNameThePlaylistThePlayingListAndClosing()
        {
            Ui.WriteList("ある", Line(0, "1"));

            using (var m = Ui.NewMain())
            {
                Ui.Get<RadioButton>(m, "rdoCustom").Checked = true;
                // Selecting the list in the main window first makes it the list in use, which the
                // editor must then refuse to open.
                Ui.Get<ComboBox>(m, "cbxCustom").SelectedItem = "ある";

                Editor(m, f =>
                {
                    var txt = Ui.Get<TextBox>(f, "txtNew");

                    Ui.Run(() => Ui.Call(f, "btnCreate_Click"), Ui.OK);
                    // The name and the songs are both empty here, and the songs message is the one
                    // expected, so the song check runs before the name check.
                    Assert.Equal("プレイリストがありません。", Ui.Messages.Last());

                    // メイン画面で再生中のリストは開けない
                    Ui.Get<RadioButton>(f, "rdoEdit").Checked = true;
                    Ui.Run(() => Ui.Get<ComboBox>(f, "cbxCustom").SelectedItem = "ある", Ui.OK);
                    Assert.Equal("このリストはメイン画面で呼び出されているので編集できません。", Ui.Messages.Last());
                    // The refused list is not loaded, so the grid stays empty.
                    Assert.Equal(0, Grid(f).Rows.Count);

                    Ui.Get<RadioButton>(f, "rdoNew").Checked = true;
                    AddSongs(f, 1);

                    Ui.Run(() => Ui.Call(f, "btnCreate_Click"), Ui.OK);
                    // With one song added, the same empty name now gives the name message.
                    Assert.Equal("リスト名を入力してください。", Ui.Messages.Last());

                    // ファイル名に使えない文字は名前の欄を離れるときに止める
                    txt.Text = "a/b";
                    txt.Focus();
                    Ui.Run(() => Ui.Get<Button>(f, "btnCreate").Focus(), Ui.OK);
                    Assert.Contains("「/」", Ui.Messages.Last());
                    Assert.Same(txt, f.ActiveControl);

                    // 既存の名前は上書きを問う（キャンセルで書かない）
                    txt.Text = "ある";
                    Ui.Run(() => Ui.Call(f, "btnCreate_Click"), Ui.OK, Ui.Cancel);
                    Assert.StartsWith("[ある] のリストは作成済みです。", Ui.Messages.Last());
                    // The existing file still holds only its original line.
                    Assert.Equal(new[] { Line(0, "1") }, File.ReadAllLines(Path.Combine(CC.CUST_FOLD, "ある.txt")));

                    // 保存していない編集は閉じる前に問う（キャンセルで閉じない）
                    Ui.Run(() => f.Close(), Ui.Cancel);
                    Assert.True(f.Visible);
                    Ui.Run(() => f.Close(), Ui.OK);
                });
            }
        }
    }
}
