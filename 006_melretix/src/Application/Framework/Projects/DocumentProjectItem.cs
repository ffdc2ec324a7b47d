using System;

using melretix.Application.Framework.Documents;

namespace melretix.Application.Framework.Projects {
	/// <summary>
	/// A document file of a project.
	/// </summary>
	[Serializable]
	public class DocumentProjectItem : ProjectItem {
		public DocumentProjectItem() {
		}

		public DocumentProjectItem(Document document) {
			FullPath = document.FullPath;
		}
	}
}
