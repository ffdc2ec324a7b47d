/*
 * Handles the project's context-menu commands: deleting the project from the workspace, adding a
 * folder, creating a new document inside the project directory, and adding an existing document.
 * Each handler reaches the project through the Project field, which must be set before any menu
 * command fires.
 */
using System;
using System.IO;

using melretix.Application.Framework;
using melretix.Application.Framework.Documents;
using melretix.Windows.Forms;

namespace melretix.Application.Framework.Projects {
	[Serializable]
	internal class project_item_helper : project_and_folder_item_helper {
		public Project Project;

		protected override void OnDelete(Object sender, EventArgs e) {
			Workspace.Projects.Remove(Project);
		}

		protected override void OnAddNewFolder(Object sender, EventArgs e) {
			Project.Items.Add(new FolderProjectItem(Project.Path, find_new_folder_name(Project.Items, Project.Path)));
		}

		protected override void OnNew_XDocument(Object sender, EventArgs e) {
			MenuItemWithImage menuItem = sender as MenuItemWithImage;
			// The clicked menu item's text serves as the document short name that decides which
			// frame and view are built.
			FrameWithView child = DocumentViewFrameManager.ConstructFormDocumentShortName(menuItem.Text);

			if(child != null) {
				Workspace.MainFrame.AddFrame(child);

				if(child.View != null && child.View.Document != null) {
					// If no MimeType attribute lists an extension, the new name gets an empty
					// extension. When several attributes do, the last one scanned wins.
					string fileExtension = "";
					object[] attributes = child.View.Document.GetType().GetCustomAttributes(typeof(MimeTypeAttribute), true);
					foreach(MimeTypeAttribute attribute in attributes) {
						if(attribute.Extensions.Length >= 1) {
							fileExtension = attribute.Extensions[0];
						}
					}	
					
					// Saved under a fresh name in the project directory first, then recorded as a
					// project item and announced to the workspace's project list.
					DocumentManager.Save(child.View.Document, System.IO.Path.Combine(Project.Path, find_new_file_name(Project.Items, Project.Path, fileExtension)));
					Project.Items.Add(new DocumentProjectItem(child.View.Document));

					Workspace.Projects.FireCollectionChanged();
				}
			}
		}

		protected override void OnAddExistingItem(Object sender, EventArgs e) {
			OpenDocumentDialog dlg = new OpenDocumentDialog();
			dlg.DocumentsToOpen.AddRange(DocumentManager.DocumentTypes);

			if(dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
				if(dlg.Documents.Count != 0) {
					// Only the first selected document is added.
					Document document = (Document)dlg.Documents[0];
					FrameWithView view = DocumentViewFrameManager.ConstructFromDocumentType(document.GetType(), document);
					if(view != null) {
						DocumentManager.OpenedDocuments.Add(document);
						Workspace.MainFrame.AddFrame(view);
						if(view.View != null && view.View.Document != null) {
							Project.Items.Add(new DocumentProjectItem(view.View.Document));
						}
					}
				}
			}
		}
	} // project_item_helper
} // melretix.Application.Framework.Projects
