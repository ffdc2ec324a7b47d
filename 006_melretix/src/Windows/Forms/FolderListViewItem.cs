using System.Windows.Forms;
using System.IO;
using Shell32;

namespace melretix.Windows.Forms
{
	/// <summary>
	/// Folder ExplorerListViewItem
	/// </summary>
	[System.CLSCompliant(false)]
	public class FolderListViewItem : ExplorerListViewItem
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="folderItem">Shell folder item</param>
		protected internal FolderListViewItem (FolderItem folderItem) : base(folderItem)
		{
			
		}

		public DirectoryInfo DirectoryInfo
		{
			get
			{
				// Built fresh on each access from the shell item's path; nothing is cached.
				return new DirectoryInfo(ShellFolderItem.Path);
			}
		}
	}
}
