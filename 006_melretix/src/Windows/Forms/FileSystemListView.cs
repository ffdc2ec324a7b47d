using System;
using System.ComponentModel;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using System.Text;
using System.ComponentModel.Design;
using System.Design;
using Shell32;
namespace melretix.Windows.Forms
{
	/// <summary>
	/// Summary description for FileSystemListView.
	/// </summary>
	[System.ComponentModel.ToolboxItem(true)]
	[CLSCompliant(false)]
	public class FileSystemListView : BaseExplorerListView
	{
		private System.ComponentModel.Container components = null;
		protected ExplorerListViewItem _parentListViewItem = null;
		
		//these are the image lists that we will
		//be using on our listview.  We keep references to them here, 
		//because they must remain in memory for the lifetime of our 
		//listview
		private SystemImageList _smallImageList = null;
		private SystemImageList _largeImageList = null;
		
		//an instance of the parent folder
		private Folder _parent_folder = null;

		private bool _enableParentFolderSelection = true;

		//keep track of visited folders
		private ArrayList _floders_visit_list = new ArrayList();

		//event definition
		public event EventHandler CanGoUpChanged;
		public event EventHandler CurrentFolderChanged;

		/// <summary>
		/// Both system image lists are created here and stay referenced for the control's lifetime.
		/// Rows get their ImageIndex from the small list.
		/// </summary>
		public FileSystemListView()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			_smallImageList = new SystemImageList(SystemImageListSize.SmallIcons);
			_largeImageList = new SystemImageList(SystemImageListSize.LargeIcons);
			this.DoubleClick+=new EventHandler(FileSystemListView_DoubleClick);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Events
		private void FileSystemListView_ParentChanged(object sender, System.EventArgs e)
		{
			Initialize();
		}

		private void FileSystemListView_DoubleClick(object sender, System.EventArgs e)
		{
			if(this.SelectedItems.Count>0)
			{
				FolderItem item = ((ExplorerListViewItem)this.SelectedItems[0]).ShellFolderItem;
				if(item.IsFolder)
				{

					Cursor.Current = Cursors.WaitCursor;
					// Remembered so that CurrentFolder and RefreshView can use the opened folder
					// when parent selection is on.
					_parentListViewItem = (ExplorerListViewItem)this.SelectedItems[0];
							
					//get the folder
					Folder folder = (Folder)item.GetFolder;
					SetListViewItems(folder);

					Cursor.Current = Cursors.Default;
				}
			}
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress (e);
			// Keyboard navigation is active only when parent folder selection is off. Enter acts
			// as a double-click, and Backspace (character 8) goes up.
			if(!AllowParentFolderSelection)
			{
				if(e.KeyChar=='\r')
				{
					this.FileSystemListView_DoubleClick(this, e);
				}
				else if(e.KeyChar == 8 ) // back space key
				{
					this.GoUp();
					if(CanGoUpChanged!=null)
						CanGoUpChanged(this,new EventArgs());
				}
			}
		}
		#endregion

		#region Private Methods
		//this function
		//populates the listview
		private void SetListViewItems(Folder folder)
		{
			// The visit list works as a stack, and its last entry is always the folder being
			// shown. GoUp and RefreshView call this method and then remove the duplicate it
			// pushes.
			_floders_visit_list.Add(folder);
			// Raised before the items are rebuilt, because CanGoUp depends only on the visit list.
			if(CanGoUpChanged!=null)
				CanGoUpChanged(this,new EventArgs());

			ArrayList folders = new ArrayList();
			ArrayList files = new ArrayList();

			//remove any existing items
			this.Items.Clear();
			// The list is cleared first, so the parent entry added next is always row 0.
			this.BeginUpdate();

			//look for the parent folder
			AddParentItem(folder);
			// A folder without a parent is listed through the Desktop namespace. The visit list
			// keeps the folder that was passed in.
			if(folder.ParentFolder == null)
			{
				Shell32.Shell shell = new Shell32.ShellClass();
				folder = shell.NameSpace(ShellFolder.Desktop);
			}

			//loop through the items - first all the folders and then all the files
			FolderItems folderItems = folder.Items();
			foreach(FolderItem folderItem in folderItems)
			{
				if((folderItem.IsFileSystem == true) || (folderItem.IsFolder == true))
				{
					// Items reported as browsable, and any named "Control Panel", are left out.
					if((folderItem.IsBrowsable == false)&&(folderItem.Name != "Control Panel"))
					{
						if(folderItem.IsFolder)
						{
							folders.Add(folderItem);
						}
						else
						{
							files.Add(folderItem);                             
						}
					}
				}
			}

			// Folders are added before files, so all folders appear above the files.
			foreach(FolderItem f in folders)
			{
				AddItem(f);
			}

			foreach(FolderItem f in files)
			{
				AddItem(f);
			}

			this.EndUpdate();
			// Raised after EndUpdate, so handlers see the finished list.
			if(CurrentFolderChanged!=null)
				CurrentFolderChanged(this, new EventArgs());
		}

		/// <summary>
		/// Adds a ".." row for the parent folder and records it in _parent_folder. The row is added
		/// only when AllowParentFolderSelection is on. Nothing happens for a folder without a
		/// parent.
		/// </summary>
		private void AddParentItem(Folder folder)
		{
			if(folder.ParentFolder != null)
			{
				FolderItems folderItems;
				string foldertitle = "";
				if(folder.ParentFolder != null)
				{
					if(folder.ParentFolder.ParentFolder != null)
					{
						folderItems = folder.ParentFolder.ParentFolder.Items();
						foreach(FolderItem item in folderItems){
							if(item.Name == folder.ParentFolder.Title)
							{
								if(this.AllowParentFolderSelection)
									AddItem(item);
								foldertitle = item.Name;
								_parent_folder = folder.ParentFolder;
								break;
							}
						}
					}
					else
					{
						// get the desktop directory
						Shell32.Shell shell = new Shell32.ShellClass();
						// When the parent has no parent of its own, the desktop directory is used
						// as the parent entry.
						Folder desktopfolder = shell.NameSpace(ShellFolder.DesktopDirectory);
						folderItems = desktopfolder.ParentFolder.Items();
						foreach(FolderItem item in folderItems){
							if(item.Name == desktopfolder.Title)
							{
								if(this.AllowParentFolderSelection)
									AddItem(item);
								foldertitle = item.Name;
								_parent_folder = desktopfolder;
								break;

							}
						}
					}
					
					// Relabels the row just added as the parent entry. A parent titled "Docs"
					// shows as ".. (Docs)" and has empty date and size.
					if(this.AllowParentFolderSelection && this.Items.Count > 0)
					{
						((ExplorerListViewItem)this.Items[this.Items.Count-1]).SubItemName = ".. (" + foldertitle + ")";
						((ExplorerListViewItem)this.Items[this.Items.Count-1]).SubItemTypeName = ResourceFactory.GetLabel("FileSystemListView_ParentFolderTypename");
						((ExplorerListViewItem)this.Items[this.Items.Count-1]).SubItemModifiedDate = "";
						((ExplorerListViewItem)this.Items[this.Items.Count-1]).SubItemSize = "";
					}
				}
					
			}
		}

		//this function
		//adds the passed ShellFolderItem to our listview
		private void AddItem(FolderItem folderItem)
		{
			//if the item is a folder, then we add it as a FolderListViewItem, 
			//otherwise we add it as a FileListViewItem
			if((folderItem.IsFolder == true)&&(folderItem.IsFileSystem == false))
			{
				this.Items.Add(new SpecialFolderListViewItem(folderItem));
			}
			else if(folderItem.IsFolder == true)
			{
				this.Items.Add(new FolderListViewItem(folderItem));
			}
			else
			{
				this.Items.Add(new FileListViewItem(folderItem));
			}
			//load the appropriate images for our item
			this.Items[this.Items.Count-1].ImageIndex = _smallImageList.IconIndex(folderItem.Path,true);
		}
		#endregion

		#region Public Properties

		public ExplorerListViewItem ParentItem
		{
			get{return _parentListViewItem;}
		}

		/// <summary>
		/// Get or Set the SmallImageList
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new ImageList SmallImageList
		{
			get{return base.SmallImageList;}
			set{base.SmallImageList = value;}
		}

		/// <summary>
		/// Get or Set the LargeImageList
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new ImageList LargeImageList
		{
			get{return base.LargeImageList;}
			set{base.LargeImageList = value;}
		}

		/// <summary>
		/// StateImageList
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new ImageList StateImageList
		{
			get{return base.StateImageList;}
			set{base.StateImageList = value;}
		}

		/// <summary>
		/// Get the number of selected items
		/// </summary>
		[Browsable(false)]
		public int SelectedFileCount
		{
			get
			{
				return this.SelectedFileItems.Length;
			}
		}

		/// <summary>
		/// Returns the total number of selected items
		/// </summary>
		[Browsable(false)]
		public FileListViewItem[] SelectedFileItems
		{
			get
			{
				FileListViewItem[] items;
				if(this.SelectedItems.Count == 0)
				{
					return items = new FileListViewItem[0];
				}
				else
				{
					//find the number of selected items
					int count = 0;
					foreach(ExplorerListViewItem item in this.SelectedItems){
						if(item.ShellItemType == ShellItemType.File)
							count++;
					}

					// The array is sized by the first pass, which counts File-type items only.
					items = new FileListViewItem[count];
					int i =0;
					foreach(ExplorerListViewItem lvItem in this.SelectedItems)
					{
						if((lvItem.ShellItemType == ShellItemType.File) && (lvItem is FileListViewItem))
						{
							items[i] = (FileListViewItem)lvItem;
							i++;
						}
					}
					return items;
				}
			}
		}

		/// <summary>
		/// Get the string path to the current folder.
		/// </summary>
		[Browsable(false)]
		public string CurrentFolder
		{
			get
			{
				// With parent selection on, the path comes from the last opened folder item, not
				// from the visit list.
				if(this.AllowParentFolderSelection)
				{
					FolderItem item = _parentListViewItem.ShellFolderItem;
					return item.Path;
				}

				if(_floders_visit_list.Count > 0)
				{
					// Looks up the current folder among its parent's items to get a file-system
					// path. It falls back to the folder title for virtual folders.
					Folder folder = ((Folder)_floders_visit_list[_floders_visit_list.Count-1]).ParentFolder;
					if(folder!=null)
					{
						foreach(FolderItem item in folder.Items())
							if(item.IsFolder && item.IsFileSystem && item.Name == ((Folder)_floders_visit_list[_floders_visit_list.Count-1]).Title)
							{
								return item.Path;
							}
					}
					return ((Folder)_floders_visit_list[_floders_visit_list.Count-1]).Title;
				}

				return "";
			}
		}

		[Category("Behavior")]
		public bool AllowParentFolderSelection
		{
			get{return _enableParentFolderSelection;}
			set{_enableParentFolderSelection = value;}
		}

		[Browsable(false)]
		public bool CanGoUp
		{
			// The first entry is the root, so going up needs at least two entries.
			get{return _floders_visit_list.Count>1;}
		}

		#endregion

		#region Public Methods
		//this method initializes the listview 
		public void Initialize()
		{
			//assign image lists
			SystemImageListHelper.SetListViewImageList(this, _largeImageList, false);
			SystemImageListHelper.SetListViewImageList(this, _smallImageList, false);			
			
			Shell32.Shell shell = new Shell32.ShellClass();
			Folder desktopFolder = shell.NameSpace(ShellFolder.Desktop);
			Folder desktopdirectoryFolder = shell.NameSpace(ShellFolder.DesktopDirectory);
			// Finds the desktop directory's entry in its parent, so that ParentItem and
			// CurrentFolder have a starting folder item.
			FolderItems folderItems = desktopdirectoryFolder.ParentFolder.Items();
			foreach(FolderItem item in folderItems){
				if(item.Name == desktopdirectoryFolder.Title)
				{
					_parentListViewItem = new FolderListViewItem(item);
					break;
				}
			}
			SetListViewItems(desktopFolder);
		}

		//this method refreshs the view--rebinds to get any new or removed items
		public void RefreshView()
		{
			if(this.AllowParentFolderSelection)
			{
				FolderItem item = _parentListViewItem.ShellFolderItem;
				Folder folder = (Folder)item.GetFolder;
				SetListViewItems(folder);
				return;
			}

			if(_floders_visit_list.Count>1)
			{
				SetListViewItems((Folder)_floders_visit_list[_floders_visit_list.Count-1]);
			
				// remove item from visites folders list
				_floders_visit_list.RemoveAt(_floders_visit_list.Count-1);
			}

		}

		//this method displays the passed path items in the listview
		public void DisplayFolder(string spath)
		{
			//calculate the special path.
			Shell32.Shell shell = new Shell32.ShellClass();
			Folder folder = shell.NameSpace(spath);
			if(folder == null)
				return;
			// Remembered so that CurrentFolder and RefreshView use the displayed folder.
			if(folder.ParentFolder != null)
				foreach(FolderItem item in folder.ParentFolder.Items())
					if(item.Name == folder.Title)
						_parentListViewItem = new FolderListViewItem(item);
			// reset visit folder list
			_floders_visit_list.Clear();

			//retreive desktop folder
			Folder desktopFolder = shell.NameSpace(ShellFolder.Desktop);
			_floders_visit_list.Add(desktopFolder);

			//retrieve mycomputer folder
			Folder mycomputerfolder = shell.NameSpace(ShellFolder.MyComputer);
			_floders_visit_list.Add(mycomputerfolder);

			// A path that does not exist gets no ancestor entries.
			if(Directory.Exists(spath))
			{
				//add nodes folders
				spath = spath.Trim();
				// A trailing separator is removed so it does not create an empty last segment.
				if(spath.Length > 0 && spath[spath.Length-1] == Path.DirectorySeparatorChar)
					spath = spath.Remove(spath.Length-1,1);
				string[] ss = spath.Trim().Split(Path.DirectorySeparatorChar);
				// The last segment is skipped because SetListViewItems pushes the target folder
				// itself.
				for (int i=0;i<ss.Length-1;i++)
				{
					StringBuilder fpath = new StringBuilder();
					for(int j=0;j<=i;j++)
					{
						fpath.Append(ss[j]).Append(Path.DirectorySeparatorChar);
					}
					_floders_visit_list.Add(shell.NameSpace(fpath.ToString()));
				}
			}
			
			SetListViewItems(folder);
			
		}

		//this method displays the selected file in the listview
		public void DisplayFile(string spath)
		{
			if(spath != null && spath!=string.Empty)
			{
				// Null or empty input does nothing.
				string filepath = Path.GetDirectoryName(spath);
				if(Directory.Exists(filepath))
				{
					// display folder
					this.DisplayFolder(filepath);

					// selected file
					for (int i=0;i<this.Items.Count;i++)
					{
						FileListViewItem item = this.Items[i] as FileListViewItem;
						// Matching uses exact string equality with FullName, so differences in
						// case or form prevent selection. Only the first match is selected.
						if(item != null && item.FileInfo.FullName == spath)
						{
							this.EnsureVisible(i);
							item.Selected = true;
							return;
						}
					}
				}
			}
		}

		public void GoUp()
		{
			// Removes the current folder, then shows the previous one. The second removal drops
			// the copy that SetListViewItems pushed, so [A,B,C] becomes [A,B] with B shown.
			if(!this.AllowParentFolderSelection && _floders_visit_list.Count>1)
			{
				// remove current item
				_floders_visit_list.RemoveAt(_floders_visit_list.Count-1);

				this.SetListViewItems((Folder)_floders_visit_list[_floders_visit_list.Count-1]);

				// remove current item
				_floders_visit_list.RemoveAt(_floders_visit_list.Count-1);
			}
		}
		#endregion

		#region Component Designer generated code
		//initialize the control
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

	}
}
