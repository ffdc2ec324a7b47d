using System;
using System.IO;

namespace melretix.Application.Framework.Projects {
	/// <summary>
	/// A folder of a project, with its own items.
	/// </summary>
	[Serializable]
	public class FolderProjectItem : ProjectItem {
		public ProjectItemCollection Items = new ProjectItemCollection();

		public FolderProjectItem() {
		}

		/// <summary>
		/// Creates the folder on disk.
		/// </summary>
		public FolderProjectItem(string parentPath, string name) {
			FullPath = Path.Combine(parentPath, name);
			Directory.CreateDirectory(FullPath);
		}

		public override bool RemoveItem(ProjectItem itemToRemove) {
			foreach(ProjectItem projectItem in Items) {
				if(projectItem == itemToRemove) {
					Items.Remove(itemToRemove);
					return true;
				}
				if(projectItem.RemoveItem(itemToRemove))
					return true;
			}
			return false;
		}
	}
}
