/*
 * Property-grid editor that opens a modal dialog on a copy of an AlertProperties value and returns
 * the edited copy only when the user presses OK. It saves the Win32 window focus before showing
 * the dialog and restores it afterward.
 */
using System;
using System.Security.Permissions;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Windows.Forms.Design;
using System.Windows.Forms;

namespace talmeZa.Messages.Alerts
{
	[PermissionSet(SecurityAction.LinkDemand, Name="FullTrust")]
	[PermissionSet(SecurityAction.InheritanceDemand, Name="FullTrust")]
	[SecurityPermissionAttribute(SecurityAction.Demand, Flags=SecurityPermissionFlag.UnmanagedCode)]
	public class AlertPropertiesEditor : UITypeEditor
	{
		/// <summary>
		/// Created on first use and reused on later edits.
		/// </summary>
		private AlertPropertiesEditorDialog editDialog;

		private object value;

		[DllImport("user32.dll")]
		private static extern IntPtr GetFocus();

		[DllImport("user32.dll")]
		private static extern IntPtr SetFocus(HandleRef hWnd);

		/// <summary>
		/// When no IWindowsFormsEditorService is available, the incoming value is returned
		/// unchanged.
		/// </summary>
		public override object EditValue(ITypeDescriptorContext context,
			IServiceProvider provider,
			object value)
		{
			this.value = value;

			if ((provider != null) && (provider.GetService(typeof(IWindowsFormsEditorService)) != null))
			{
				if (this.editDialog == null)
					this.editDialog = new AlertPropertiesEditorDialog();

				AlertProperties alertProperties = value as AlertProperties;
				// The dialog edits a clone, so pressing Cancel leaves the original object
				// untouched.
				if (alertProperties != null)
					this.editDialog.AlertProperties = alertProperties.Clone() as AlertProperties;

				// Focus is restored in the finally block, so it is returned even if ShowDialog
				// throws.
				IntPtr last_focus = GetFocus();

				try
				{
					if (editDialog.ShowDialog() == DialogResult.OK)
						this.value = this.editDialog.AlertProperties;
				}
				finally
				{
					if (last_focus != IntPtr.Zero)
						SetFocus(new HandleRef(null, last_focus));
				}
			}

			value = this.value;
			// The value field is cleared so the editor keeps no reference to the edited object
			// between calls.
			this.value = null;
			return value;
		}

		/// <summary>
		/// In order to use the ellipse button of the custom editor, overriding the following method class is necessary
		/// </summary>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			// Read-only properties get no ellipsis button; all others open the modal dialog.
			if (context.PropertyDescriptor.IsReadOnly)
				return UITypeEditorEditStyle.None;
			else
				return UITypeEditorEditStyle.Modal;
		}
	}
}
