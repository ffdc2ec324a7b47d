/*
 * A form that hosts one IView control docked to fill it. Its caption is recomputed on each
 * ViewChanged as the view document's name, with " *" appended while the document is dirty.
 */
using System;
using System.Windows.Forms;

namespace melretix.Application.Framework.Documents
{
	/// <summary>
	/// Summary description for ControlViewFrame.
	/// </summary>
	public class ControlViewFrame : Form
	{
		Control m_viewControl;
		IView m_view;

		/// <summary>
		/// Gets / Sets the view control hosted by this frame.  
		/// </summary>
		public Control View
		{
			get
			{
				return m_viewControl;
			}
			set
			{
				// Null is rejected too, since null is not IView.
				if( !(value is IView) ) 
				{
					throw new Exception("The control must implement IView!");
				}
				// Old handlers are detached before the fields change, and the new view's handlers
				// then run once so the caption matches it before it is shown.
				Controls.Clear();
				if( m_view != null ) 
				{
					m_view.Document.DocumentChanged -= new DocumentChangedEventHandler(DocChanged);
					m_view.ViewChanged -= new EventHandler(ViewChanged);
					m_view = null;
					m_viewControl = null;
				}
				m_view = (IView)value;
				m_viewControl = value;
				if( m_view != null ) 
				{
					m_view.Document.DocumentChanged += new DocumentChangedEventHandler(DocChanged);
					m_view.ViewChanged += new EventHandler(ViewChanged);
					DocChanged(m_view.Document, new DocumentChangedEventArgs(null));
					ViewChanged(m_view, EventArgs.Empty);
					m_viewControl.Dock = DockStyle.Fill;
					Controls.Add(m_viewControl);
				}
			}
		}

		private void DocChanged(object sender, DocumentChangedEventArgs e)
		{
		}
		private void ViewChanged(object sender, EventArgs e)
		{
			// E.g. a dirty document named Report gives the caption "Report *".
			if( m_view.Document.IsDirty ) 
			{
				Text = m_view.Document.Name+" *";
			} 
			else 
			{
				Text = m_view.Document.Name;
			}
		}
    }
}
