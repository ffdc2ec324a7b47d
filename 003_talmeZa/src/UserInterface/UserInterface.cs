using System.Windows.Forms;
using System.Drawing;

namespace talmeZa.UserInterface
{
	/// <summary>
	/// This class is intended to build and show user-interface for PlugIn
	/// </summary>
	public abstract class UserInterface : melretix.Application.InterfaceBuilder.WFInterfaceBuilder
	{
		private Form _current_dialog;

		/// <summary>
		/// The base builder is given a fresh control, and CreateDialog places that same control
		/// into each dialog it builds.
		/// </summary>
		public UserInterface()
			: base(new Control())
		{
			// Fill makes the built interface follow the dialog's client area, which matters when
			// the dialog is sizable.
			Control.Dock = DockStyle.Fill;
		}

		/// <summary>
		/// This is entry point. It must define whole User-Interface.
		/// </summary>
		public abstract void CreateUserInterface();

		/// <summary>
		/// Create dialog with given title and size
		/// </summary>
		/// <param name="dialogTitle">Title of dialog</param>
		/// <param name="size">Size of dialog</param>
		/// <returns>Created dialog</returns>
		public Form CreateDialog(string dialogTitle, Size size)
		{
			Form dialog = new Form();
			dialog.Text = dialogTitle;
			// CreateUserInterface runs again on every call, so an implementation should not assume
			// it is called only once.
			CreateUserInterface();	// Build UI
			dialog.Controls.Add(Control);	// dialog controls add our control
			dialog.ClientSize = size;	// Size of dialog
			return dialog;	// return dialog
		}

		/// <summary>
		/// Display dialog with given parameters
		/// </summary>
		public void ShowDialog(string dialogTitle, FormStartPosition startPosition, Point location, Size size, bool sizable, bool showDialogControlBox)
		{
			Form dlg = CreateDialog(dialogTitle, size);
			dlg.StartPosition = startPosition;
			// Location is only honoured when the start position is Manual; with CenterParent the
			// given point is ignored.
			dlg.Location = location;
			dlg.ShowInTaskbar = false;
			if (sizable)
				dlg.FormBorderStyle = FormBorderStyle.Sizable;
			else
			{
				dlg.FormBorderStyle = FormBorderStyle.FixedDialog;
				// A fixed dialog offers no maximize or minimize, keeping it a plain modal box.
				dlg.MaximizeBox = dlg.MinimizeBox = false;
			}
			dlg.ControlBox = showDialogControlBox;
			ShowDialog(dlg);
		}

		public void ShowDialog(string dialogTitle, Size size)
		{
			// Defaults to centred, fixed size, with the control box shown.
			ShowDialog(dialogTitle, FormStartPosition.CenterParent, new Point(0, 0), size, false, true);
		}

		public void ShowDialog(Form dialog)
		{
			try
			{
				// Remembered only while the modal loop runs so Close can reach it; cleared even if
				// showing throws.
				_current_dialog = dialog;
				dialog.ShowDialog();
			}
			finally
			{
				_current_dialog = null;
			}
		}

		public void Close()
		{
			// Does nothing when no dialog is open.
			if (_current_dialog != null)
				_current_dialog.Close();
		}
	}
}
