// Stand-in for the Windows system image list (the shell's shared icon list of files and folders)
// and the helper that hands it to a list view, written from FileSystemListView, their only caller.
// As the system's, the list is one per process in two sizes that share their indexes: here two
// Windows Forms ImageLists that get one image per kind of item (folder, virtual folder, file
// extension); an icon is read from the file itself where the platform can, otherwise the image is
// a blank placeholder.
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Shell32
{
    public enum SystemImageListSize
    {
        LargeIcons,
        SmallIcons
    }

    public class SystemImageList
    {
        private static readonly Dictionary<string, int> _indexes = new Dictionary<string, int>();
        private static readonly ImageList _large = CreateList(32), _small = CreateList(16);

        internal readonly SystemImageListSize Size;
        internal readonly ImageList ImageList;

        public SystemImageList(SystemImageListSize size)
        {
            Size = size;
            ImageList = size == SystemImageListSize.LargeIcons ? _large : _small;
        }

        private static ImageList CreateList(int side)
        {
            ImageList list = new ImageList();
            list.ColorDepth = ColorDepth.Depth32Bit;
            list.ImageSize = new Size(side, side);
            return list;
        }

        /// <summary>Index of the image for the item at path, added on first use. With
        /// forceLoadFromDisk a file's own icon is read from the file; otherwise files share the image
        /// of their extension.</summary>
        public int IconIndex(string path, bool forceLoadFromDisk)
        {
            bool isFile = File.Exists(path);
            string key = Directory.Exists(path) ? "<folder>" : !isFile ? "<virtual>" : Path.GetExtension(path).ToLowerInvariant();
            int index;
            lock (_indexes)
            {
                if (_indexes.TryGetValue(key, out index))
                    return index;
                Image image = null;
                if (isFile && forceLoadFromDisk)
                {
                    try
                    {
                        using (Icon icon = Icon.ExtractAssociatedIcon(path))
                            image = icon.ToBitmap();
                    }
                    catch { } // no icon on this platform: the blank placeholder below
                }
                // Both sizes get the image at the same index (an ImageList scales what it is given).
                _large.Images.Add(image ?? new Bitmap(32, 32));
                _small.Images.Add(image ?? new Bitmap(16, 16));
                index = _small.Images.Count - 1;
                _indexes.Add(key, index);
                return index;
            }
        }
    }

    public static class SystemImageListHelper
    {
        /// <summary>Makes the list view show images from the system image list: the state images, or
        /// the large or small images after the list's size.</summary>
        public static void SetListViewImageList(ListView listView, SystemImageList sysImageList, bool forStateImages)
        {
            if (forStateImages)
                listView.StateImageList = sysImageList.ImageList;
            else if (sysImageList.Size == SystemImageListSize.LargeIcons)
                listView.LargeImageList = sysImageList.ImageList;
            else
                listView.SmallImageList = sysImageList.ImageList;
        }
    }
}
