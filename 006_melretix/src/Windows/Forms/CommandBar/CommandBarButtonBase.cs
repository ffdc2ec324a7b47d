using System;
using System.Drawing;
using System.Windows.Forms;

namespace melretix.Windows.Forms.CommandBar
{
	/// <summary>
	/// An item of a command bar that the user clicks: text, image, keyboard shortcut and Click.
	/// </summary>
	public abstract class CommandBarButtonBase
	{
		public string Text;
		public Image Image;
		public Keys Shortcut = Keys.None;

		public event EventHandler Click;

		protected CommandBarButtonBase(string text)
		{
			Text = text;
		}

		protected CommandBarButtonBase(Image image, string text) : this(text)
		{
			Image = image;
		}
	}

	/// <summary>
	/// A command bar item that opens a drop-down of further items.
	/// </summary>
	public class CommandBarMenu : CommandBarButtonBase
	{
		public CommandBarMenu(string text) : base(text)
		{
		}
	}
}
