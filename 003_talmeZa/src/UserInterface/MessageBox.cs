/*
 * A static front end for the Windows Forms message box. Each overload forwards to the matching
 * System.Windows.Forms.MessageBox.Show. Button and icon values are converted into the framework's
 * types, and the result is converted back to the local DialogResult. Each conversion is a direct
 * cast, so the local values must line up with the Windows Forms ones. Owner overloads pass
 * owner.Control as the parent window.
 */
#region

using melretix.Application.InterfaceBuilder;

#endregion

namespace talmeZa.UserInterface
{
	public class MessageBox
	{
		/// <summary>
		/// The private constructor keeps the class from being instantiated; every member is static.
		/// </summary>
		private MessageBox() { }

		public static DialogResult Show(string text)
		{
			return (DialogResult)System.Windows.Forms.MessageBox.Show(text);
		}

		public static DialogResult Show(string text, string caption)
		{
			return (DialogResult)System.Windows.Forms.MessageBox.Show(text, caption);
		}

		public static DialogResult Show(UserInterface owner, string text)
		{
			// Passing owner.Control makes the box a child of that control's window.
			return (DialogResult)System.Windows.Forms.MessageBox.Show(owner.Control, text);
		}

		public static DialogResult Show(string text, string caption,
			MessageBoxButtons buttons)
		{
			return (DialogResult)System.Windows.Forms.MessageBox.Show(text, caption, (System.Windows.Forms.MessageBoxButtons)buttons);
		}

		public static DialogResult Show(UserInterface owner,
			string text, string caption)
		{
			return (DialogResult)System.Windows.Forms.MessageBox.Show(owner.Control, text, caption);
		}

		public static DialogResult Show(string text, string caption,
			MessageBoxButtons buttons,
			MessageBoxIcon icon)
		{
			return (DialogResult)System.Windows.Forms.MessageBox.Show(text, caption, (System.Windows.Forms.MessageBoxButtons)buttons, (System.Windows.Forms.MessageBoxIcon)icon);
		}

		public static DialogResult Show(UserInterface owner,
			string text, string caption,
			MessageBoxButtons buttons)
		{
			return (DialogResult)System.Windows.Forms.MessageBox.Show(owner.Control, text, caption, (System.Windows.Forms.MessageBoxButtons)buttons);
		}
	}
}
