using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using melretix.Windows.Forms.Pickers;

namespace melretix.Windows.Forms
{
	/// <summary>
	/// Edits one value of EditedType in a dialog: an enum from a drop-down list of its values, any
	/// other type as text (read and written by its type converter, or by Converter when that one
	/// converts the type) with a swatch and a "..." button when the type has a UITypeEditor that
	/// paints or edits it (a colour, say).
	/// </summary>
	public class GenericValueEditor : UserControl, IWindowsFormsEditorService, IServiceProvider
	{
		private Type _edited_type;
		private object _value;
		private TypeConverter _converter;
		private UITypeEditor _editor;
		private readonly ComboBox _list = new ComboBox();
		private readonly TextBox _text = new TextBox();
		private readonly PictureBox _swatch = new PictureBox();
		private readonly Button _button = new Button();
		private Form _drop_down;

		public GenericValueEditor()
		{
			_list.DropDownStyle = ComboBoxStyle.DropDownList;
			_list.Dock = DockStyle.Fill;
			_list.SelectedIndexChanged += delegate { if (_list.SelectedItem != null && !Equals(_list.SelectedItem, _value)) set_value(_list.SelectedItem); };
			_text.Dock = DockStyle.Fill;
			_text.Validated += Text_Validated;
			_swatch.Width = 22;
			_swatch.Dock = DockStyle.Left;
			_swatch.Paint += Swatch_Paint;
			_button.Text = "...";
			_button.Width = 22;
			_button.Dock = DockStyle.Right;
			_button.Click += Button_Click;
			Controls.Add(_text);
			Controls.Add(_list);
			Controls.Add(_swatch);
			Controls.Add(_button);
			EditedType = typeof(string);
		}

		/// <summary>
		/// The converter the text goes through when it can convert the edited type.
		/// </summary>
		[Browsable(false)]
		public TypeConverter Converter
		{
			get { return _converter; }
			set { _converter = value; }
		}

		[Browsable(false)]
		public Type EditedType
		{
			get { return _edited_type; }
			set
			{
				_edited_type = value;
				bool is_enum = value.IsEnum;
				_list.Visible = is_enum;
				_text.Visible = !is_enum;
				_list.Items.Clear();
				if (is_enum)
					foreach (object item in Enum.GetValues(value))
						if (!_list.Items.Contains(item))
							_list.Items.Add(item);
				_editor = is_enum ? null : (UITypeEditor)TypeDescriptor.GetEditor(value, typeof(UITypeEditor));
				_swatch.Visible = _editor != null && _editor.GetPaintValueSupported();
				_button.Visible = _editor != null && _editor.GetEditStyle() != UITypeEditorEditStyle.None;
			}
		}

		[Browsable(false)]
		public object Value
		{
			get { return _value; }
			set { set_value(value); }
		}

		private TypeConverter text_converter
		{
			get
			{
				if (_converter != null && _converter.CanConvertTo(_edited_type) && _converter.CanConvertFrom(typeof(string)))
					return _converter;
				return TypeDescriptor.GetConverter(_edited_type);
			}
		}

		private void set_value(object value)
		{
			_value = value;
			if (_list.Visible)
				_list.SelectedItem = value;
			else
				_text.Text = value == null ? "" : text_converter.ConvertToString(value);
			_swatch.Invalidate();
		}

		/// <summary>
		/// Text the type cannot read puts the value's text back.
		/// </summary>
		private void Text_Validated(object sender, EventArgs e)
		{
			try
			{
				set_value(text_converter.ConvertFromString(_text.Text));
			}
			catch (Exception)
			{
				set_value(_value);
			}
		}

		private void Swatch_Paint(object sender, PaintEventArgs e)
		{
			if (_editor != null && _value != null)
				_editor.PaintValue(_value, e.Graphics, new Rectangle(2, 2, _swatch.Width - 5, _swatch.Height - 5));
		}

		private void Button_Click(object sender, EventArgs e)
		{
			set_value(_editor.EditValue(this, _value));
		}

		object IServiceProvider.GetService(Type serviceType)
		{
			return serviceType == typeof(IWindowsFormsEditorService) ? this : null;
		}

		void IWindowsFormsEditorService.DropDownControl(Control control)
		{
			PickerBase.DropDownControl(this, control, ref _drop_down);
		}

		void IWindowsFormsEditorService.CloseDropDown()
		{
			if (_drop_down != null)
				_drop_down.Close();
		}

		DialogResult IWindowsFormsEditorService.ShowDialog(Form dialog)
		{
			return dialog.ShowDialog(this);
		}
	}
}
