using System;
using System.IO;
using System.Windows.Forms;

using melretix.Application.Framework.Documents;
using melretix.Windows.Forms;

namespace melretix.Application.Framework.Projects {
	/// <summary>
	/// The context menu of a project or folder item (New document, Add Existing Item, Add New
	/// Folder, Delete) and the free names for new folders and files.
	/// </summary>
	[Serializable]
	internal abstract class project_and_folder_item_helper {
		/// <summary>
		/// Built anew on each call, so New lists the document types registered at that time.
		/// </summary>
		public Menu Menu {
			get {
				ContextMenu menu = new ContextMenu();
				MenuItem newItem = menu.MenuItems.Add("&New");
				foreach(Type type in DocumentManager.DocumentTypes) {
					foreach(MimeTypeAttribute attribute in type.GetCustomAttributes(typeof(MimeTypeAttribute), false)) {
						newItem.MenuItems.Add(new MenuItemWithImage(attribute.ShortName, new EventHandler(OnNew_XDocument)));
					}
				}
				menu.MenuItems.Add("Add &Existing Item...", new EventHandler(OnAddExistingItem));
				menu.MenuItems.Add("Add New &Folder", new EventHandler(OnAddNewFolder));
				menu.MenuItems.Add("-");
				menu.MenuItems.Add("&Delete", new EventHandler(OnDelete));
				return menu;
			}
		}

		protected abstract void OnDelete(Object sender, EventArgs e);
		protected abstract void OnAddNewFolder(Object sender, EventArgs e);
		protected abstract void OnNew_XDocument(Object sender, EventArgs e);
		protected abstract void OnAddExistingItem(Object sender, EventArgs e);

		/// <summary>
		/// "New Folder", else "New Folder 2", "New Folder 3"...: the first that no item and no file
		/// or folder in path has.
		/// </summary>
		protected string find_new_folder_name(ProjectItemCollection items, string path) {
			return find_free_name(items, path, "New Folder", "");
		}

		/// <summary>
		/// "New Document" plus extension, numbered like find_new_folder_name.
		/// </summary>
		protected string find_new_file_name(ProjectItemCollection items, string path, string extension) {
			return find_free_name(items, path, "New Document", extension);
		}

		private static string find_free_name(ProjectItemCollection items, string path, string stem, string extension) {
			for(int number = 1; ; number++) {
				string name = (number == 1 ? stem : stem + " " + number) + extension;
				bool used = File.Exists(Path.Combine(path, name)) || Directory.Exists(Path.Combine(path, name));
				foreach(ProjectItem item in items)
					used |= string.Compare(item.Name, name, true) == 0;
				if(!used)
					return name;
			}
		}
	}
}
