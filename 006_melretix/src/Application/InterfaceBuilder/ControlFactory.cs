/*
 * Builds the program's interface controls, with CF as the concrete factory type itself so that
 * returned panels and group boxes carry that same type. Subclasses supply the basic control
 * constructors. The FlowLayoutPanel overloads here start from the parameterless one and set
 * properties through the panel's two-argument indexer, which chains because each call returns a
 * FlowLayoutPanel<CF>.
 */
namespace melretix.Application.InterfaceBuilder
{
	using System.Windows.Forms;

	/// <summary>
	/// The new() constraint means any code that knows the type parameter can create a factory with
	/// new CF().
	/// </summary>
	public abstract class ControlFactory<CF> where CF : ControlFactory<CF>, new()
	{
		public abstract Panel<CF> Panel();
		public abstract FlowLayoutPanel<CF> FlowLayoutPanel();
		/// <summary>
		/// Each overload calls the abstract FlowLayoutPanel() first, so a subclass's defaults are
		/// in place before these settings are applied on top of them.
		/// </summary>
		public virtual FlowLayoutPanel<CF> FlowLayoutPanel(FlowDirection flowDirection)
		{
			return FlowLayoutPanel()
				[FlowLayoutPanel<CF>.FlowDirection, flowDirection];
		}

		public virtual FlowLayoutPanel<CF> FlowLayoutPanel(FlowDirection flowDirection, DockStyle dockStyle)
		{
			return FlowLayoutPanel()
				[FlowLayoutPanel<CF>.FlowDirection, flowDirection]
				[FlowLayoutPanel<CF>.Dock, dockStyle];
		}

		public virtual FlowLayoutPanel<CF> FlowLayoutPanel(bool wrapContents)
		{
			return FlowLayoutPanel()
				[FlowLayoutPanel<CF>.WrapContents, wrapContents];
		}

		public virtual FlowLayoutPanel<CF> FlowLayoutPanel(FlowDirection flowDirection, bool wrapContents)
		{
			return FlowLayoutPanel()
				[FlowLayoutPanel<CF>.FlowDirection, flowDirection]
				[FlowLayoutPanel<CF>.WrapContents, wrapContents];
		}

		public virtual FlowLayoutPanel<CF> FlowLayoutPanel(FlowDirection flowDirection, bool wrapContents, DockStyle dockStyle)
		{
			return FlowLayoutPanel()
				[FlowLayoutPanel<CF>.FlowDirection, flowDirection]
				[FlowLayoutPanel<CF>.WrapContents, wrapContents]
				[FlowLayoutPanel<CF>.Dock, dockStyle];
		}

		public abstract GroupBox<CF> GroupBox(string text);
		public abstract Button Button(string text);
		public abstract RadioButton RadioButton(string text);
		public abstract TextBox TextBox();
		public TextBox TextBox(string text)
		{
			// Uses the returned control's string indexer to apply the text, so this non-virtual
			// overload works for every subclass without being overridden.
			return TextBox()[text];
		}

		public abstract Label Label(string text);
		public abstract CheckBox CheckBox(string text);
		public abstract UserControl UserControl(int width, int height);
		public abstract HScrollBar HScrollBar();
		public abstract VScrollBar VScrollBar();

		/// <summary>
		/// Header and the item types below are created here rather than by the subclass, so every
		/// factory returns the same kinds for them.
		/// </summary>
		public Header Header()
		{
			return new Header();
		}

		public abstract ListBox ListBox(int width, int height);
		public ListBoxItem ListBoxItem(string text)
		{
			return new ListBoxItem(text);
		}

		public abstract ComboBox ComboBox();
		public ComboBoxItem ComboBoxItem(string text)
		{
			return new ComboBoxItem(text);
		}

		public abstract ListView ListView(int width, int height);
		public ListViewItem ListViewItem(string text)
		{
			return new ListViewItem(text);
		}

		public ListViewItem ListViewItem(string text, System.Drawing.Color foreColor)
		{
			return new ListViewItem(text, foreColor);
		}

		public ListViewItem ListViewItem(string text, System.Drawing.Color foreColor, System.Drawing.Color backColor)
		{
			return new ListViewItem(text, foreColor, backColor);
		}

		public ListViewItem ListViewItem(string text, System.Drawing.Color foreColor, System.Drawing.Color backColor, System.Drawing.Font font)
		{
			return new ListViewItem(text, foreColor, backColor, font);
		}
	}
}
