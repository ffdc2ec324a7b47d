using System;

namespace melretix.Application.Framework.Documents
{
	/// <summary>
	/// A view of a document: it shows the document it is given and tells when what it shows
	/// changes.
	/// </summary>
	public interface IView
	{
		/// <summary>
		/// The document shown by the view.
		/// </summary>
		Document Document { get; set; }

		/// <summary>
		/// Fires when the view changes.
		/// </summary>
		event EventHandler ViewChanged;
	}
}
