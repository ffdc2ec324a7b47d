/*
 * Keeps a status bar panel's text in step with the data providers registered for the panel's own
 * form. The constructor subscribes to RunningDataProviders.Changed and fills the text at once;
 * each change rebuilds the whole text on the status bar's thread, and Dispose unsubscribes.
 */
using System;
using System.Text;
using System.Windows.Forms;

using talmeZa.Data.Providers;

namespace drameNo.StatusBar
{
	/// <summary>
	/// A status bar panel showing the connection state of each data provider and broker running
	/// for the status bar's window, such as "Random Data: Connected".
	/// </summary>
	public class ConnectionsStatusBarPanel : StatusBarPanel
	{
		private System.Windows.Forms.StatusBar _status_bar;

		public ConnectionsStatusBarPanel(System.Windows.Forms.StatusBar statusBar)
		{
			_status_bar = statusBar;
			AutoSize = StatusBarPanelAutoSize.Contents;
			RunningDataProviders.Changed += new EventHandler(RunningDataProviders_Changed);
			UpdateText();
		}

		private void RunningDataProviders_Changed(object sender, EventArgs e)
		{
			if (_status_bar.InvokeRequired)
			{
				// When Changed comes on another thread, BeginInvoke queues the update on the
				// status bar's thread; it is skipped when the status bar has no handle yet or is
				// disposed, as BeginInvoke needs a live handle.
				if (_status_bar.IsHandleCreated && !_status_bar.IsDisposed)
					_status_bar.BeginInvoke(new MethodInvoker(UpdateText));
			}
			else
				UpdateText();
		}

		private void UpdateText()
		{
			StringBuilder text = new StringBuilder();
			foreach (IDataProvider dataProvider in RunningDataProviders.DataProviders.GetDataProviders(_status_bar.FindForm()))
			{
				if (text.Length > 0)
					text.Append("; ");
				text.Append(dataProvider.Name + ": " + dataProvider.ConnectionState.ToString());
			}
			Text = text.Length > 0 ? text.ToString() : "No data providers";
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				RunningDataProviders.Changed -= new EventHandler(RunningDataProviders_Changed);
			base.Dispose(disposing);
		}
	}
}
