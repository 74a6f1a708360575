/*
 * Helpers for WinForms tests of the main form: Run executes an action while a timer answers each
 * modal form that opens, in order, with the given steps, and records message box texts. Call and
 * Get reach non-public methods and fields by reflection, and Run and Click rely on them. The other
 * methods prepare the form, list files, tagged audio and settings. The static state is shared by
 * all tests, which run one at a time under the assembly attribute.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BradeLio.Tests
{
    /// <summary>
    /// 画面操作の補助：モーダル画面への応答、非公開メンバーの呼び出し、タグ付きの曲の作成
    /// </summary>
    internal static class Ui
    {
        public static readonly List<string> Messages = new List<string>();

        /// <summary>
        /// Forms already answered, so a form that is still closing is not answered twice.
        /// </summary>
        private static readonly HashSet<Form> _handled = new HashSet<Form>();
        /// <summary>
        /// Nesting depth of Run calls; only the innermost Run's timer acts.
        /// </summary>
        private static int _level;

        public static readonly Action<Form> OK     = f => f.DialogResult = DialogResult.OK;
        public static readonly Action<Form> Cancel = f => f.DialogResult = DialogResult.Cancel;

        /// <summary>
        /// act を実行し、その間に開いたモーダル画面（メッセージボックスを含む）に順に steps で応答する。
        /// </summary>
        public static void Run(Action act, params Action<Form>[] steps)
        {
            // next indexes the step for the next form; extra counts surplus forms, which are
            // cancelled.
            int next  = 0, extra = 0;
            int level = ++_level;
            // A WinForms timer ticks on the UI thread, so it still fires while act is blocked
            // inside a dialog's message loop.
            var timer = new Timer { Interval = 50 };

            timer.Tick += (s, e) =>
            {
                // An outer Run stays idle while a nested Run owns the dialogs.
                if (level != _level) { return; }

                // Picks the latest visible modal form not yet answered.
                var f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && x.Visible && !_handled.Contains(x));

                if (f == null) { return; }

                _handled.Add(f);

                if (f.GetType().Name == "MessageBoxForm") { Messages.Add((string)Get(f, "msgbox_text")); }

                if (next < steps.Length) { steps[next++](f); } else { Cancel(f); extra++; }
            };
            timer.Start();

            // Disposing the timer and restoring the level even when act throws keeps later Runs
            // working.
            try { act(); }
            finally { timer.Dispose(); _level--; }

            // Fails if fewer forms opened than there were steps, or if more opened.
            Assert.Equal(steps.Length, next);
            Assert.Equal(0, extra);
        }

        public static object Call(object obj, string name, params object[] args)
        {
            var m = obj.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);

            // With no arguments, a two-parameter method is called like an event handler, with the
            // object as sender and EventArgs.Empty.
            if (args.Length == 0 && m.GetParameters().Length == 2) { args = new object[] { obj, EventArgs.Empty }; }

            return m.Invoke(obj, args);
        }

        public static object Get(object obj, string name)
        {
            // A derived type does not expose its base classes' private fields, so each type up the
            // chain is searched.
            for (var t = obj.GetType(); t != null; t = t.BaseType)
            {
                var fi = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);

                if (fi != null) { return fi.GetValue(obj); }
            }

            throw new MissingFieldException(obj.GetType().Name, name);
        }

        public static T Get<T>(object obj, string name) { return (T)Get(obj, name); }

        /// <summary>
        /// グリッドのセルをマウスでクリックする。
        /// </summary>
        public static void Click(DataGridView grd, int clm, int row)
        {
            var rect = grd.GetCellDisplayRectangle(clm, row, false);
            // The point is 5 pixels inside the cell's displayed rectangle, and the same args drive
            // down, up and click.
            var e    = new MouseEventArgs(MouseButtons.Left, 1, rect.X + 5, rect.Y + 5, 0);

            Call(grd, "OnMouseDown", e);
            Call(grd, "OnMouseUp", e);
            Call(grd, "OnMouseClick", e);
        }

        /// <summary>
        /// 画面を表示して（Loadが動く）返す。
        /// </summary>
        public static F00_Main NewMain()
        {
            var f = new F00_Main();

            f.Show();
            Application.DoEvents();

            return f;
        }

        /// <summary>
        /// cond が真になるまで（最長 ms ミリ秒）メッセージを処理する。
        /// </summary>
        public static bool Wait(Func<bool> cond, int ms = 3000)
        {
            var end = DateTime.Now.AddMilliseconds(ms);

            while (!cond() && DateTime.Now < end) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }

            // The condition is checked again so the result matches the final state after a
            // timeout.
            return cond();
        }

        /// <summary>
        /// カスタムリストのファイルを書く（1行: タイトル>?<アーティスト>?<長さ>?<音量比>?<ファイルFP）。
        /// </summary>
        public static void WriteList(string name, params string[] lines)
        {
            Directory.CreateDirectory(CC.CUST_FOLD);
            File.WriteAllLines(Path.Combine(CC.CUST_FOLD, name + ".txt"), lines);
        }

        /// <summary>
        /// フォルダーに、タイトル・アーティスト付きのwavを作る（秒数は seconds）。
        /// </summary>
        public static string MakeAlbum(params int[] seconds)
        {
            var dir = Path.Combine(Path.GetTempPath(), "BradeLio-" + Guid.NewGuid().ToString("N"));

            Directory.CreateDirectory(dir);

            for (int i = 0; i < seconds.Length; i++)
            {
                var fp    = Path.Combine(dir, "Song" + i + ".wav");
                // 8-bit mono PCM at 8000 Hz takes 8000 bytes per second, so 3 seconds gives 24000
                // data bytes and a RIFF size of 24036.
                int bytes = 8000 * seconds[i];

                using (var w = new BinaryWriter(File.Create(fp)))
                {
                    w.Write("RIFF".ToCharArray()); w.Write(36 + bytes); w.Write("WAVEfmt ".ToCharArray());
                    w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(8000); w.Write(8000); w.Write((short)1); w.Write((short)8);
                    // A sample value of 128 is silence in 8-bit PCM.
                    w.Write("data".ToCharArray()); w.Write(bytes); w.Write(Enumerable.Repeat((byte)128, bytes).ToArray());
                }

                using (var tf = TagLib.File.Create(fp))
                {
                    tf.Tag.Title      = "曲" + i;
                    tf.Tag.Performers = new[] { "歌手" + i };
                    tf.Save();
                }
            }

            return dir;
        }

        /// <summary>
        /// カスタムリストのフォルダーを空にし、設定を既定に戻す。
        /// </summary>
        public static void Reset()
        {
            // The folder is deleted recursively so lists from earlier tests do not remain.
            if (Directory.Exists(CC.CUST_FOLD)) { Directory.Delete(CC.CUST_FOLD, true); }

            Messages.Clear();

            var st = Properties.Settings.Default;
            st.StandardVolume = 50; st.StandardFolder = false; st.AlbumFolder = string.Empty;
            st.Save();
        }
    }
}
