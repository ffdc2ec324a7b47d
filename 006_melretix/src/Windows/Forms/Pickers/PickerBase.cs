using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace melretix.Windows.Forms.Pickers
{
	/// <summary>
	/// Edits one value of a given type the way a property grid row does: a swatch painted by the
	/// type's editor, the value as text, and a button that opens the editor's drop-down or dialog.
	/// </summary>
	public class PickerBase : UserControl, IWindowsFormsEditorService, IServiceProvider
	{
		private object _value;
		private UITypeEditor _editor;
		private TypeConverter _converter;
		private PictureBox _swatch = new PictureBox();
		private TextBox _text = new TextBox();
		private Button _button = new Button();
		private Form _dropDown;

		public PickerBase(Type type)
		{
			_converter = TypeDescriptor.GetConverter(type);
			_swatch.Width = 22;
			_swatch.Dock = DockStyle.Left;
			_swatch.Paint += Swatch_Paint;
			_text.Dock = DockStyle.Fill;
			_text.Validated += Text_Validated;
			_button.Text = "...";
			_button.Width = 22;
			_button.Dock = DockStyle.Right;
			_button.Click += Button_Click;
			Controls.Add(_text);
			Controls.Add(_swatch);
			Controls.Add(_button);
			Height = _text.Height;
			Editor = (UITypeEditor)TypeDescriptor.GetEditor(type, typeof(UITypeEditor));
		}

		public object Value
		{
			get { return _value; }
			set
			{
				_value = value;
				_text.Text = _converter.ConvertToString(value);
				_swatch.Invalidate();
			}
		}

		/// <summary>
		/// The editor that paints the swatch and edits the value; the swatch shows only when it
		/// paints values and the button only when it has a drop-down or dialog.
		/// </summary>
		public UITypeEditor Editor
		{
			get { return _editor; }
			set
			{
				_editor = value;
				_swatch.Visible = _editor != null && _editor.GetPaintValueSupported();
				_button.Visible = _editor != null && _editor.GetEditStyle() != UITypeEditorEditStyle.None;
			}
		}

		public bool TextEditable
		{
			get { return !_text.ReadOnly; }
			set { _text.ReadOnly = !value; }
		}

		private void Swatch_Paint(object sender, PaintEventArgs e)
		{
			if (_editor != null && _value != null)
				_editor.PaintValue(_value, e.Graphics, new Rectangle(2, 2, _swatch.Width - 5, _swatch.Height - 5));
		}

		/// <summary>
		/// Text that the type cannot read puts the value's text back.
		/// </summary>
		private void Text_Validated(object sender, EventArgs e)
		{
			try
			{
				Value = _converter.ConvertFromString(_text.Text);
			}
			catch (Exception)
			{
				Value = _value;
			}
		}

		private void Button_Click(object sender, EventArgs e)
		{
			Value = _editor.EditValue(this, _value);
		}

		object IServiceProvider.GetService(Type serviceType)
		{
			return serviceType == typeof(IWindowsFormsEditorService) ? this : null;
		}

		void IWindowsFormsEditorService.DropDownControl(Control control)
		{
			DropDownControl(this, control, ref _dropDown);
		}

		/// <summary>
		/// Shows the editor's control below owner until the editor closes it or the user clicks
		/// elsewhere; dropDown holds the form meanwhile, for owner's CloseDropDown. GenericValueEditor
		/// drops down through this too.
		/// </summary>
		internal static void DropDownControl(Control owner, Control control, ref Form dropDown)
		{
			dropDown = new Form();
			dropDown.FormBorderStyle = FormBorderStyle.None;
			dropDown.ShowInTaskbar = false;
			dropDown.StartPosition = FormStartPosition.Manual;
			dropDown.Location = owner.PointToScreen(new Point(0, owner.Height));
			dropDown.ClientSize = control.Size;
			control.Dock = DockStyle.Fill;
			dropDown.Controls.Add(control);
			dropDown.Deactivate += delegate { ((IWindowsFormsEditorService)owner).CloseDropDown(); };
			dropDown.ShowDialog(owner);
			dropDown.Controls.Remove(control);
			dropDown.Dispose();
			dropDown = null;
		}

		void IWindowsFormsEditorService.CloseDropDown()
		{
			if (_dropDown != null)
				_dropDown.Close();
		}

		DialogResult IWindowsFormsEditorService.ShowDialog(Form dialog)
		{
			return dialog.ShowDialog(this);
		}
	}
}
