// Stand-in for the Windows shell's file details (Shell32 COM library): a working
// replacement that reads the tags of a music file with TagLibSharp.
using System;
using System.IO;

namespace Shell32
{
    public class ShellClass
    {
        public Folder NameSpace(object vfolder)
        {
            return new Folder(vfolder.ToString());
        }
    }

    public class Folder
    {
        // 詳細の列名（GetDetailsOf(null, i)）
        private static readonly string[] COLUMNS = { "タイトル", "アーティスト", "参加アーティスト", "長さ" };

        private readonly string _path;

        public Folder(string vpath)
        {
            _path = vpath;
        }

        public FolderItem ParseName(string vname)
        {
            return new FolderItem(Path.Combine(_path, vname));
        }

        public string GetDetailsOf(object vitem, int vcolumn)
        {
            // Only these four columns exist, with fixed Japanese headers; the Windows shell
            // exposes several hundred detail columns whose headers follow the system language.
            if (vcolumn < 0 || vcolumn >= COLUMNS.Length) { return string.Empty; }

            if (vitem == null) { return COLUMNS[vcolumn]; }

            return ((FolderItem)vitem).Details[vcolumn];
        }
    }

    public class FolderItem
    {
        public FolderItem(string vpath)
        {
            Path = vpath;
        }

        public string Path { get; private set; }

        private string[] _details;

        // 列（COLUMNS）の順の値。タグは一度だけ読む。
        internal string[] Details
        {
            get { return _details ?? (_details = ReadDetails()); }
        }

        private string[] ReadDetails()
        {
            try
            {
                using (var file = TagLib.File.Create(Path))
                {
                    TimeSpan t       = file.Properties.Duration;
                    string   artists = file.Tag.JoinedPerformers ?? string.Empty;

                    return new[] { file.Tag.Title ?? string.Empty, artists, artists,
                                   string.Format("{0:00}:{1:00}:{2:00}", (int)t.TotalHours, t.Minutes, t.Seconds) };
                }
            }
            catch (Exception) { return new[] { string.Empty, string.Empty, string.Empty, string.Empty }; }
        }
    }
}
