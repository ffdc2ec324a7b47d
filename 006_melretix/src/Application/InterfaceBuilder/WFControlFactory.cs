/*
 * Builds Windows Forms-backed controls for the abstract interface-builder types, creating a fresh
 * WF control on every call. Text-bearing controls receive the caller's string through a
 * two-argument indexer keyed by the type's Text member, and the ones taking a size receive width
 * and height through an integer indexer; in both cases the indexer's result is what gets returned.
 */
using System.Windows.Forms;

namespace melretix.Application.InterfaceBuilder
{
	/// <summary>
	/// Passing itself as the generic argument fixes the Panel, FlowLayoutPanel and GroupBox return
	/// types to this factory.
	/// </summary>
	public class WFControlFactory : ControlFactory<WFControlFactory>
	{
		public override melretix.Application.InterfaceBuilder.Panel<WFControlFactory> Panel()
		{
			return new WFPanel();
		}

		public override melretix.Application.InterfaceBuilder.FlowLayoutPanel<WFControlFactory> FlowLayoutPanel()
		{
			return new WFFlowLayoutPanel();
		}

		public override melretix.Application.InterfaceBuilder.GroupBox<WFControlFactory> GroupBox(string text)
		{
			// The returned value is the indexer's result rather than the new object, so that
			// result must already be typed as GroupBox<WFControlFactory>.
			return new WFGroupBox()[melretix.Application.InterfaceBuilder.GroupBox<WFControlFactory>.Text, text];
		}

		public override melretix.Application.InterfaceBuilder.Button Button(string text)
		{
			return new WFButton()[melretix.Application.InterfaceBuilder.Button.Text, text];
		}

		public override melretix.Application.InterfaceBuilder.RadioButton RadioButton(string text)
		{
			return new WFRadioButton()[melretix.Application.InterfaceBuilder.RadioButton.Text, text];
		}

		public override melretix.Application.InterfaceBuilder.TextBox TextBox()
		{
			return new WFTextBox();
		}

		public override melretix.Application.InterfaceBuilder.Label Label(string text)
		{
			return new WFLabel()[melretix.Application.InterfaceBuilder.Label.Text, text];
		}

		public override melretix.Application.InterfaceBuilder.CheckBox CheckBox(string text)
		{
			return new WFCheckBox()[melretix.Application.InterfaceBuilder.CheckBox.Text, text];
		}

		public override melretix.Application.InterfaceBuilder.UserControl UserControl(int width, int height)
		{
			// Width is passed first and height second, the same order ListBox and ListView use.
			return new WFUserControl()[width, height];
		}

		public override melretix.Application.InterfaceBuilder.HScrollBar HScrollBar()
		{
			return new WFHScrollBar();
		}

		public override melretix.Application.InterfaceBuilder.VScrollBar VScrollBar()
		{
			return new WFVScrollBar();
		}

		public override melretix.Application.InterfaceBuilder.ListBox ListBox(int width, int height)
		{
			return new WFListBox()[width, height];
		}

		public override melretix.Application.InterfaceBuilder.ComboBox ComboBox()
		{
			return new WFComboBox();
		}

		public override melretix.Application.InterfaceBuilder.ListView ListView(int width, int height)
		{
			return new WFListView()[width, height];
		}
	}
}
