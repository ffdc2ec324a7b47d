using System.Windows.Forms;
using Shell32;
using System.IO;

namespace melretix.Windows.Forms
{
	/// <summary>
	/// File item for ExplorerListView
	/// </summary>
	[System.CLSCompliant(false)]
	public class FileListViewItem : ExplorerListViewItem
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="folderItem">Shell folder item</param>
		protected internal FileListViewItem (FolderItem folderItem) : base(folderItem)
		{
			
		}

		public FileInfo FileInfo
		{
			get
			{
				// Built fresh on each access from the shell item's path; nothing is cached.
				return new FileInfo(ShellFolderItem.Path);
			}
		}
	}
}
