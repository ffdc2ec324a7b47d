/*
 * Represents a project document stored as XML, holding a collection of project items and a context
 * menu that comes from a helper. The constructor gives the helper a back-reference to this project
 * and wires the collection's change event to ProjectChanged, so any item added later notifies
 * listeners.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

using melretix.Application.Framework.Documents;
using melretix.Windows.Forms;

namespace melretix.Application.Framework.Projects {
	[MimeType("NeedForTrade Project", Extension = ".project", MimeType="*", ShortName="Project")]
	[DocumentStorageType(DocumentStorageType.XML)]
	[Serializable]
	public class Project : Document, IMenu {
		public ProjectItemCollection Items = new ProjectItemCollection();
		
		private project_item_helper _project_item_helper = new project_item_helper();

		/// <summary>
		/// Directory containing the project file; new files and folders are created here.
		/// </summary>
		public string Path {
			get {
				return System.IO.Path.GetDirectoryName(FullPath);
			}
		}

		public Project() : base() {
			_project_item_helper.Project = this;
			Items.CollectionChanged += new CollectionChangeEventHandler(OnProjectChanged);
		}

		protected void OnProjectChanged(Object sender, CollectionChangeEventArgs e) {
			FireProjectChanged();
		}

		public string VisibleName {
			get {
				return Name;
			}
			set {
			}
		}

		/// <summary>
		/// Checks the top-level items first and otherwise asks each item to remove the target from
		/// its own children. Returns on the first removal, so the loop never continues over the
		/// modified collection.
		/// </summary>
		public bool Remove(ProjectItem itemToRemove) {
			foreach(ProjectItem projectItem in Items) {
				if(projectItem == itemToRemove) {
					Items.Remove(itemToRemove);
					return true;
				}
				
				if(projectItem.RemoveItem(itemToRemove)){
					return true;
				}
			}
			
			return false;
		}

		public event EventHandler ProjectChanged;
		public void FireProjectChanged() {
			if(ProjectChanged != null) ProjectChanged(this, new EventArgs());
		}

		#region IMenu メンバ
		[CLSCompliant(false)]
		public Menu Menu {
			get {
				return _project_item_helper.Menu;
			}
		}
		#endregion
	} // Project
} // melretix.Application.Framework.Projects
