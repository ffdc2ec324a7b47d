/*
 * Hosts a scrollable view over a Document. Assigning Document detaches the old document,
 * subscribes to the new one's DocumentChanged event and data-binds properties marked with
 * DocumentBoundAttribute. It then raises ViewChanged once and calls InitializeView. Later document
 * changes whose ViewSource is not this view are re-raised as ViewChanged.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

namespace melretix.Application.Framework.Documents
{
	/// <summary>
	/// Summary description for ControlView.
	/// </summary>
	public class ControlView : ScrollableControl, IView
	{
		Document m_document;
		public ControlView()
		{
		}
		protected virtual void InitializeView()
		{}

		#region IView Members

		public virtual Document Document
		{
			get
			{
				return m_document;
			}
			set
			{
				// Unbind and the unsubscribe must run while m_document still holds the old
				// document, before it is replaced.
				if( m_document != null )
				{
					Unbind();
					m_document.DocumentChanged -= new DocumentChangedEventHandler(DocumentChanged);
				}
				m_document = value;
				if( m_document != null )
				{
					m_document.DocumentChanged += new DocumentChangedEventHandler(DocumentChanged);
					Bind();
				}
				// Runs the change handler once by hand so ViewChanged subscribers refresh against
				// the new document; this is skipped when the document is cleared.
				if( value != null ) 
				{
					DocumentChanged(m_document, new DocumentChangedEventArgs(null));
					InitializeView();
				}
					
			}
		}
		/// <summary>
		/// Fires when the view changes (rules, toggle, etc).
		/// </summary>
		public event EventHandler ViewChanged;

		#endregion
		private void Bind()
		{
			foreach( PropertyDescriptor p in TypeDescriptor.GetProperties(this) )
			{
				DocumentBoundAttribute dba = (DocumentBoundAttribute)p.Attributes[typeof(DocumentBoundAttribute)];
				// Only attributes with a non-empty PropertyName bind, each tying this control's
				// property to that named property of Document.
				if( dba != null && !(dba.PropertyName == "") )
				{
					DataBindings.Add(p.Name, Document, dba.PropertyName);
				}
			}
		}
		protected override void Dispose(bool disposing)
		{
			try
			{
				base.Dispose (disposing);
				if( disposing )
				{
					Document = null;
				}
			}
			catch
			{}
		}

		private void DocumentChanged(object sender, DocumentChangedEventArgs e)
		{
			// Eat events that were generated from the view.
			if( e.ViewSource != this )
			{
				OnViewChanged(EventArgs.Empty);
			}
		}
		protected virtual void OnViewChanged(EventArgs e)
		{
			if( ViewChanged != null )
			{
				ViewChanged(this, e);
			}
		}
		private void Unbind()
		{
			DataBindings.Clear();
		}
    }
}
