// Stand-in for the Windows shell COM library (Shell32: Shell, ShellClass, Folder, FolderItems,
// FolderItem), written from its callers in melretix.Windows.Forms (FileSystemListView and the
// ExplorerListViewItem family). It models the shell namespace over System.IO: the Desktop at the
// root holds My Computer and the desktop directory's entries, My Computer holds the drives, and
// every directory is a file-system folder whose parent is its parent directory (a drive's parent
// is My Computer).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace Shell32
{
    /// <summary>Special places of the shell namespace the callers open by name.</summary>
    public enum ShellFolder
    {
        Desktop,
        DesktopDirectory,
        MyComputer
    }

    /// <summary>The kind of a listed shell item.</summary>
    public enum ShellItemType
    {
        File,
        FileSystemFolder,
        SpecialFolder
    }

    public interface Shell
    {
        /// <summary>The folder for a ShellFolder value or a directory path; null for a path that
        /// names no directory.</summary>
        Folder NameSpace(object vDir);
    }

    public class ShellClass : Shell
    {
        public Folder NameSpace(object vDir)
        {
            if (vDir is ShellFolder special)
            {
                if (special == ShellFolder.DesktopDirectory)
                    return new Folder(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
                return new Folder(special);
            }
            string path = vDir as string;
            return path != null && Directory.Exists(path) ? new Folder(Path.GetFullPath(path)) : null;
        }
    }

    public class Folder
    {
        private readonly string _path;          // null for a virtual folder
        private readonly ShellFolder _special;  // Desktop or MyComputer when _path is null

        internal Folder(string path) { _path = path; }
        internal Folder(ShellFolder special) { _special = special; }

        /// <summary>The folder's display name; it equals the Name of this folder's item in its
        /// parent's Items().</summary>
        public string Title
        {
            get
            {
                if (_path == null)
                    return _special == ShellFolder.Desktop ? "Desktop" : FolderItem.MyComputerName;
                return new DirectoryInfo(_path).Name;
            }
        }

        public Folder ParentFolder
        {
            get
            {
                if (_path == null)
                    return _special == ShellFolder.Desktop ? null : new Folder(ShellFolder.Desktop);
                DirectoryInfo parent = Directory.GetParent(_path);
                return parent != null ? new Folder(parent.FullName) : new Folder(ShellFolder.MyComputer);
            }
        }

        public FolderItems Items()
        {
            List<FolderItem> items = new List<FolderItem>();
            if (_path == null && _special == ShellFolder.MyComputer)
            {
                foreach (string drive in Directory.GetLogicalDrives())
                    items.Add(new FolderItem(drive));
                return new FolderItems(items);
            }
            string directory = _path;
            if (directory == null)
            {
                // The Desktop: My Computer first, then what the desktop directory holds.
                items.Add(new FolderItem());
                directory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            }
            try
            {
                foreach (string entry in Directory.GetDirectories(directory))
                    items.Add(new FolderItem(entry));
                foreach (string entry in Directory.GetFiles(directory))
                    items.Add(new FolderItem(entry));
            }
            catch (IOException) { }                 // a missing directory lists nothing, as in the shell
            catch (UnauthorizedAccessException) { } // so does one the user may not read
            return new FolderItems(items);
        }
    }

    public class FolderItems : IEnumerable
    {
        private readonly List<FolderItem> _items;

        internal FolderItems(List<FolderItem> items) { _items = items; }

        public IEnumerator GetEnumerator() { return _items.GetEnumerator(); }
    }

    public class FolderItem
    {
        internal const string MyComputerName = "My Computer";
        private readonly string _path;   // null for My Computer

        /// <summary>My Computer, the one virtual item the Desktop lists.</summary>
        internal FolderItem() { }

        /// <summary>A file or directory (a drive is its root directory).</summary>
        internal FolderItem(string path) { _path = System.IO.Path.GetFullPath(path); }

        public string Name { get { return _path == null ? MyComputerName : (IsFolder ? new DirectoryInfo(_path).Name : System.IO.Path.GetFileName(_path)); } }

        /// <summary>The file-system path; for My Computer its shell (class id) path, which names no
        /// directory.</summary>
        public string Path { get { return _path ?? "::{20D04FE0-3AEA-1069-A2D8-08002B30309D}"; } }

        public bool IsFolder { get { return _path == null || Directory.Exists(_path); } }

        public bool IsFileSystem { get { return _path != null; } }

        /// <summary>Browsable in place (as the shell does for some container files); plain files and
        /// folders are not.</summary>
        public bool IsBrowsable { get { return false; } }

        public string Type
        {
            get
            {
                if (_path == null) return "System Folder";
                if (IsFolder) return "File Folder";
                string extension = System.IO.Path.GetExtension(_path).TrimStart('.').ToUpperInvariant();
                return extension.Length > 0 ? extension + " File" : "File";
            }
        }

        /// <summary>Last write time; a virtual item has none and gives the shell's zero date (30 Dec
        /// 1899).</summary>
        public DateTime ModifyDate
        {
            get { return _path == null ? DateTime.FromOADate(0) : (IsFolder ? Directory.GetLastWriteTime(_path) : File.GetLastWriteTime(_path)); }
        }

        /// <summary>Size in bytes; 0 for a folder.</summary>
        public long Size { get { return _path != null && File.Exists(_path) ? new FileInfo(_path).Length : 0; } }

        /// <summary>The folder this item opens (a Folder), or null for a file.</summary>
        public object GetFolder
        {
            get
            {
                if (_path == null) return new Folder(ShellFolder.MyComputer);
                return IsFolder ? new Folder(_path) : null;
            }
        }
    }
}
