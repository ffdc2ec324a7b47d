/*
 * A hand-painted, double-buffered ControlView that invalidates itself each time it raises
 * ViewChanged, so a document change triggers a redraw.
 */
using System;
using System.Windows.Forms;


namespace melretix.Application.Framework.Documents
{
	/// <summary>
	/// Summary description for GraphicView.
	/// </summary>
	public class GraphicView : ControlView
	{
		public GraphicView()
		{
			SetStyle(
				ControlStyles.UserPaint|
				ControlStyles.Opaque|
				ControlStyles.ResizeRedraw|
				ControlStyles.AllPaintingInWmPaint|
				ControlStyles.DoubleBuffer, true);
		}

		protected override void OnViewChanged(EventArgs e)
		{
			base.OnViewChanged (e);
			// Queues a full repaint after the ViewChanged subscribers have run.
			Invalidate();
		}
	}
}
