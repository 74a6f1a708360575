/*
 * Chooses a folder with an OpenFileDialog. Validation and the file-exists check are turned off,
 * and a placeholder file name is filled in, so Open works inside any folder. SelectedPath gives
 * the starting directory and receives the result.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace BradeLio {
    /// <summary>
    /// エクスプローラー形式のフォルダー選択ダイアログ（Windows 7用）
    /// </summary>
    public class Fcom_FolderDlg : IDisposable {

        private OpenFileDialog openDlg = new OpenFileDialog();

        public string SelectedPath { get; set; }

        public DialogResult ShowDialog() {
            openDlg.Title = "フォルダを選択してください。";
            openDlg.ValidateNames = false;
            openDlg.CheckFileExists = false;
            openDlg.FileName = "フォルダー選択";
            openDlg.InitialDirectory = SelectedPath;
            DialogResult result = openDlg.ShowDialog();
            // Removes the placeholder file name: for example, C:\Music\フォルダー選択 becomes C:\Music.
            if (result == DialogResult.OK) { SelectedPath = Path.GetDirectoryName(openDlg.FileName); }
            return result;
        }

        public void Dispose() {
            openDlg.Dispose();
        }
    }
}
