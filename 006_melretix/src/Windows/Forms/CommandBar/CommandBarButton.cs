using System;
using System.Drawing;
using System.Windows.Forms;

namespace melretix.Windows.Forms.CommandBar
{
	/// <summary>
	/// Represents a button control on CommandBarWindow
	/// </summary>
	public class CommandBarButton : CommandBarButtonBase
	{
		/// <summary>
		/// Creates instance of CommandBarButton
		/// </summary>
		/// <param name="text">Text of the button</param>
		public CommandBarButton(string text) : base(text)
		{
		}

		/// <summary>
		/// Creates instance of CommandBarButton
		/// </summary>
		/// <param name="text">Text of the button</param>
		/// <param name="clickHandler">Handler of button clicking</param>
		public CommandBarButton(string text, EventHandler clickHandler)
			: base(text)
		{
			// A null clickHandler leaves Click with no subscriber, because combining a delegate
			// with null adds nothing.
			Click += clickHandler;
		}

		/// <summary>
		/// Creates instance of CommandBarButton
		/// </summary>
		/// <param name="text">Text of the button</param>
		/// <param name="clickHandler">Handler of button clicking</param>
		/// <param name="shortcut">Shortcut to activate button by keyboard</param>
		public CommandBarButton(string text, EventHandler clickHandler, Keys shortcut)
			: base(text)
		{
			Click += clickHandler;
			// The handler is subscribed before Shortcut is set. Both overloads that take a
			// shortcut follow this order.
			Shortcut = shortcut;
		}

		/// <summary>
		/// Creates instance of CommandBarButton
		/// </summary>
		/// <param name="image">Image of the button</param>
		/// <param name="text">Text of the button</param>
		/// <param name="clickHandler">Handler of button clicking</param>
		public CommandBarButton(Image image, string text, EventHandler clickHandler)
			: base(image, text)
		{
			Click += clickHandler;
		}

		/// <summary>
		/// Creates instance of CommandBarButton
		/// </summary>
		/// <param name="image">Image of the button</param>
		/// <param name="text">Text of the button</param>
		/// <param name="clickHandler">Handler of button clicking</param>
		/// <param name="shortcut">Shortcut to activate button by keyboard</param>
		public CommandBarButton(Image image, string text, EventHandler clickHandler, Keys shortcut)
			: base(image, text)
		{
			Click += clickHandler;
			Shortcut = shortcut;
		}

		#region Overrides

		/// <summary>
		/// Implements method of [T:System.Object]
		/// </summary>
		/// <returns>Description of the object</returns>
		public override string ToString()
		{
			// Gives "Button(Save)" when Text is "Save". A null Text gives "Button()", because
			// string concatenation treats null as empty.
			return "Button(" + Text + ")";
		}

		#endregion
	}
}
