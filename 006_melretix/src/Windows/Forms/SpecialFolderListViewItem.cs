/*
 * A list view item that passes the wrapped shell item's path and name through unchanged as
 * InternalPath and InternalName.
 */
using System.Windows.Forms;
using Shell32;

namespace melretix.Windows.Forms
{
	[System.CLSCompliant(false)]
	public class SpecialFolderListViewItem : ExplorerListViewItem
	{
		protected internal SpecialFolderListViewItem (FolderItem folderItem) : base(folderItem)
		{
			
		}

		public string InternalPath
		{
			get
			{
				return ShellFolderItem.Path;
			}
		}

		public string InternalName
		{
			get
			{
				return ShellFolderItem.Name;
			}
		}
	}
}
