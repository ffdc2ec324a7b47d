using System;
using System.Xml.Serialization;

namespace melretix.Application.Framework.Projects {
	/// <summary>
	/// A file or folder of a project, kept by its full path.
	/// </summary>
	[Serializable]
	[XmlInclude(typeof(FolderProjectItem)), XmlInclude(typeof(DocumentProjectItem))]
	public abstract class ProjectItem {
		public string FullPath;

		public string Name {
			get { return System.IO.Path.GetFileName(FullPath); }
		}

		/// <summary>
		/// Removes the item from this item's children; true when it was found.
		/// </summary>
		public virtual bool RemoveItem(ProjectItem itemToRemove) {
			return false;
		}
	}
}
