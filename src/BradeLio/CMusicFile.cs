/*
 * Describes one music file: its path, a volume ratio that starts at 1, and the title, artist and
 * length read from the Windows shell's detail columns when the object is built. A value whose
 * column cannot be found stays an empty string.
 */
using System;
using System.IO;

namespace BradeLio {
    /// <summary>
    /// 音楽ファイルの情報（タイトル、アーティスト、長さ、音量比、ファイルFP）
    /// </summary>
    public class CMusicFile {

        public CMusicFile(string vfp) {
            File = vfp;
            Shell32.ShellClass sh = new Shell32.ShellClass();
            Shell32.Folder dir = sh.NameSpace(Path.GetDirectoryName(vfp));
            Shell32.FolderItem itm = dir.ParseName(Path.GetFileName(vfp));
            int count = 0;
            // Columns are matched by header text, not by a fixed index. Each match raises count,
            // and the scan ends at the third match or after column 299.
            for (int i = 0; i < 300 && count < 3; i++) {
                string detail = dir.GetDetailsOf(null, i);
                if (detail == "タイトル") { Title = dir.GetDetailsOf(itm, i); count++; }
                else if (detail == CC.ClmArtist) { Artist = dir.GetDetailsOf(itm, i); count++; }
                else if (detail == "長さ") { Length = dir.GetDetailsOf(itm, i); count++; }
            }
        }

        public string Title { get; set; } = string.Empty;
        public string Artist { get; set; } = string.Empty;
        public string Length { get; set; } = string.Empty;
        public decimal VRatio { get; set; } = 1;
        public string File { get; set; }
    }
}
