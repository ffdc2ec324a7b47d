/*
 * Wraps a Shell32 FolderItem as a list view row. The constructor sorts it into one of three kinds:
 * a folder outside the file system, a file-system folder, or anything else, which is treated as a
 * file. It fills the name and type columns, adds a modified date for the last two kinds, and adds
 * a size in kilobytes for files. Subclasses reach the wrapped item through ShellFolderItem.
 */
using System.Windows.Forms;
using Shell32;

namespace melretix.Windows.Forms
{
	/// <summary>
	/// Base implementation of Explorer List View items
	/// </summary>
	[System.CLSCompliant(false)]
	public abstract class ExplorerListViewItem : BaseExplorerListViewItem
	{
		/// <summary>
		/// Type of item
		/// </summary>
		private ShellItemType _itemType;

        readonly private FolderItem _folderItem;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="folderItem">Shell folder item</param>
		protected internal ExplorerListViewItem (FolderItem folderItem) : base(folderItem.Name,folderItem.Type)
		{
            _folderItem = folderItem;
			SubItemName = folderItem.Name;
			SubItemTypeName = folderItem.Type;
			if ((folderItem.IsFolder == true) && (folderItem.IsFileSystem == false))
			{
				_itemType = ShellItemType.SpecialFolder;
			}
			else if ((folderItem.IsFolder == true) && (folderItem.IsFileSystem == true))
			{
				// A modify date whose year is 1899 leaves the modified column unset.
				if (folderItem.ModifyDate.Year != 1899)
				{
					SubItemModifiedDate = folderItem.ModifyDate.ToShortDateString()+" "+folderItem.ModifyDate.ToLongTimeString();
				}
				_itemType = ShellItemType.FileSystemFolder;
			}
			else
			{
				// Integer division rounds down, so 1536 bytes gives 1, while 500 bytes gives 0 and
				// the else branch shows 1 KB instead; no file is listed below 1 KB.
				long l = (folderItem.Size/1024);
				if (l > 0)
				{
					SubItemSize = l.ToString("#,0")+" "+ResourceFactory.GetLabel("FileSystemListView_SizeInKB");
				}
				else
				{
					SubItemSize = (1).ToString("#,0")+" "+ResourceFactory.GetLabel("FileSystemListView_SizeInKB");
				}
				if (folderItem.ModifyDate.Year != 1899)
				{
					SubItemModifiedDate = folderItem.ModifyDate.ToShortDateString()+" "+folderItem.ModifyDate.ToLongTimeString();
				}
				_itemType = ShellItemType.File;
			}
		}

		/// <summary>
		/// Type of shell item
		/// </summary>
		/// <seealso cref="ShellItemType"/>
		public ShellItemType ShellItemType
		{
			get
			{
				return _itemType;
			}
		}

		protected internal FolderItem ShellFolderItem
		{
			get
			{
				return _folderItem;
			}
		}
	}
}
