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
            if (vcolumn < 0 || vcolumn >= COLUMNS.Length) { return string.Empty; }

            if (vitem == null) { return COLUMNS[vcolumn]; }

            try
            {
                using (var file = TagLib.File.Create(((FolderItem)vitem).Path))
                {
                    switch (COLUMNS[vcolumn])
                    {
                        case "タイトル": return file.Tag.Title ?? string.Empty;
                        case "長さ":
                            TimeSpan t = file.Properties.Duration;
                            return string.Format("{0:00}:{1:00}:{2:00}", (int)t.TotalHours, t.Minutes, t.Seconds);
                        default: return file.Tag.JoinedPerformers ?? string.Empty;
                    }
                }
            }
            catch (Exception) { return string.Empty; }
        }
    }

    public class FolderItem
    {
        public FolderItem(string vpath)
        {
            Path = vpath;
        }

        public string Path { get; private set; }
    }
}
