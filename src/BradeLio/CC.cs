/*
 * Shared constants and dialog and grid helpers for the Windows Forms screens. Every message box
 * takes its caption from the form text stored by SetForm, so until SetForm runs the caption is
 * empty. ShowAlarm paints a control red while a modal warning is open and is reused by the
 * file-name check. SetGridProperty makes a grid read-only and single-row, and adds two handlers
 * that correct row selection under Mono.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace BradeLio
{
    /// <summary>
    /// 共通の定数とメソッド
    /// </summary>
    public static class CC
    {
        /// <summary>
        /// Built from the executable's directory, not the current working directory, so it does not
        /// depend on where the app was started.
        /// </summary>
        public static readonly string   CUST_FOLD = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CustomList");
        public static readonly string[] EXTS      = { ".mp3", ".wma", ".wav", ".m4a" };
        public static readonly string   NL        = Environment.NewLine;
        public static readonly Color    COL_WIN   = SystemColors.Window;
        public static readonly Color    COL_CTR   = SystemColors.Control;

        /// <summary>
        /// Public mutable fields: they stay false or null until something assigns them.
        /// </summary>
        public static bool   IsWin7;
        public static bool   UseFolderDlg;
        public static string ClmArtist;

        private static string _title = string.Empty;

        public static void SetForm(Form vform)
        {
            // The caption is read once. Changing the form's Text later does not change message-box
            // titles until SetForm is called again.
            _title = vform.Text;
        }

        public static void ShowMsg(string vmsg, string vkind)
        {
            // Only the exact, case-sensitive string "EXC" gives the exclamation icon. Any other
            // value, including null, gives Information.
            var icon = (vkind == "EXC") ? MessageBoxIcon.Exclamation : MessageBoxIcon.Information;

            MessageBox.Show(vmsg, _title, MessageBoxButtons.OK, icon);
        }

        /// <summary>
        /// OK/キャンセルの確認。キャンセルされた場合true。vdefCancelがtrueならキャンセルが既定のボタン。
        /// </summary>
        public static bool MsgCanceled(string vmsg, bool vdefCancel = false)
        {
            // With OKCancel, Button2 is Cancel, so pressing Enter at once cancels.
            var defBtn = vdefCancel ? MessageBoxDefaultButton.Button2 : MessageBoxDefaultButton.Button1;

            return MessageBox.Show(vmsg, _title, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, defBtn) == DialogResult.Cancel;
        }

        public static void ShowAlarm(Control vctrl, string vmsg)
        {
            // MessageBox.Show is modal, so the control stays red until the user closes the
            // message.
            vctrl.BackColor = Color.Red;

            ShowMsg(vmsg, "EXC");

            // The colour is reset to the window colour, not to whatever it was before.
            vctrl.BackColor = COL_WIN;
        }

        /// <summary>
        /// Enterで次のコントロール（Shift+Enterで前のコントロール）へ移動する。
        /// </summary>
        public static void CtrlKeyDown(Form vform, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter) { return; }

            // Arguments are forward, tabStopOnly, nested and wrap. Shift+Enter gives forward=false
            // and moves back, and wrap takes focus from the last control to the first.
            vform.SelectNextControl(vform.ActiveControl, !e.Shift, true, true, true);

            // Marks the key as consumed so that Enter is not processed further after focus has
            // moved.
            e.Handled = true;
        }

        public static bool CheckNoInvalidFileNameChars(TextBox vtxt, string vname)
        {
            // The set of invalid characters depends on the platform. For example, on Windows "a/b"
            // gives idx 1 and the alarm quotes "/".
            int idx = vname.IndexOfAny(Path.GetInvalidFileNameChars());

            if (idx < 0) { return true; }

            ShowAlarm(vtxt, "リスト名に使用できない文字「" + vname[idx] + "」が含まれています。");

            return false;
        }

        public static void SetGridProperty(DataGridView vgrd)
        {
            vgrd.ReadOnly                 = true;
            vgrd.AllowUserToAddRows       = false;
            vgrd.AllowUserToDeleteRows    = false;
            vgrd.AllowUserToResizeRows    = false;
            vgrd.AllowUserToResizeColumns = false;
            vgrd.SelectionMode            = DataGridViewSelectionMode.FullRowSelect;
            vgrd.MultiSelect              = false;
            vgrd.RowHeadersVisible        = false;

            // Affects only the columns present at this call. Columns added later keep their
            // default sort mode.
            foreach (DataGridViewColumn clm in vgrd.Columns) { clm.SortMode = DataGridViewColumnSortMode.NotSortable; }

            // Monoでは行をSelectedにしても前の行の選択が外れないので、新しい行（SelectedRows[0]）だけを残す
            vgrd.SelectionChanged += (s, e) =>
            {
                // Removes the last entry each pass until one row is left. The MultiSelect check
                // makes the handler do nothing if multi-select is turned on later.
                while (!vgrd.MultiSelect && vgrd.SelectedRows.Count > 1) { vgrd.SelectedRows[vgrd.SelectedRows.Count - 1].Selected = false; }
            };

            // MonoではCellClickが行の選択より先に起きるので、押された行を先に選択する
            vgrd.CellMouseDown += (s, e) =>
            {
                // RowIndex is -1 for the column header, so header clicks select nothing.
                if (!vgrd.MultiSelect && e.RowIndex >= 0) { vgrd.Rows[e.RowIndex].Selected = true; }
            };
        }
    }
}
