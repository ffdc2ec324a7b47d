/*
 * Lets EditablePen values be edited in a property grid. EditablePenConverter turns a pen into and
 * from the text form "color; width; dash style". EditablePenEditor opens a modal
 * EditablePenEditorDialog, returns a new EditablePen on OK and paints a line preview. The
 * converter uses the invariant culture for color, number and enum text, so the string does not
 * vary with the user's locale. The editor keeps one dialog per editor instance and restores the
 * Win32 keyboard focus after it closes.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using melretix;


namespace melretix.Drawing {
	// =================================================================
	
	public class EditablePenConverter : TypeConverter {
		
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
			// Only string is handled here; other source types defer to TypeConverter.
			if (sourceType == typeof(string)) {
				return true;
			}
			return base.CanConvertFrom(context, sourceType);
		}
		// -----------------------------------------------------------------
		public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, 
			object value) 
		{
			if (value != null && value.GetType() == typeof(string)) 
			{
				ColorConverter colConverter = new ColorConverter();
				EnumConverter dashStyleConverter = new EnumConverter(typeof(DashStyle));

				// Expects at least three ';'-separated parts in the order color, width, dash
				// style. A shorter string makes parts[1] or parts[2] throw
				// IndexOutOfRangeException, and parts after the third are ignored.
				string[] parts = ((string)value).Split(new char[] {';'});

				Color color = (Color) colConverter.ConvertFromInvariantString(parts[0]);
				// Parsed with the invariant culture, so the decimal separator is a dot: "1.5" is
				// read as one and a half even under a culture that writes 1,5.
				float width = float.Parse(parts[1], System.Globalization.CultureInfo.InvariantCulture);
				DashStyle dashStyle = (DashStyle) dashStyleConverter.ConvertFromInvariantString(parts[2]);

				Pen pen = new Pen(color, width);
				pen.DashStyle = dashStyle;
				// A custom dash pattern cannot be carried in the text form, so this style yields
				// a pen with the default custom pattern.
				if (dashStyle == DashStyle.Custom) {
					return new EditablePen(pen);
				} else {
					return new EditablePen(pen);
				}
			}
			// Non-string input, including null, is left to the base TypeConverter.
			return base.ConvertFrom(context, culture, value);
		}
		// -----------------------------------------------------------------
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) {
			// Only string is offered as a target here; other target types defer to TypeConverter.
			if (destinationType == typeof(string)) {
				return true;
			}
			return base.CanConvertTo(context, destinationType);
		}       
		// -----------------------------------------------------------------
		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, 
			object value, Type destinationType) 
		{
			// Builds "color; width; dashstyle" with a space after each semicolon. A width of 2.5
			// is written as "2.5" whatever the culture.
			if (destinationType == typeof(string)) {
				ColorConverter colConverter = new ColorConverter();
				EnumConverter dashStyleConverter = new EnumConverter(typeof(DashStyle));

				// The cast uses as, so a null or non-EditablePen value makes pen null, and reading
				// pen.Pen then throws NullReferenceException.
				EditablePen pen = value as EditablePen;
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.Append(colConverter.ConvertToInvariantString(pen.Pen.Color));
				sb.Append("; ");
				sb.Append(Convert.ToString(pen.Pen.Width, System.Globalization.CultureInfo.InvariantCulture));
				sb.Append("; ");
				sb.Append(dashStyleConverter.ConvertToInvariantString(pen.Pen.DashStyle));
				return sb.ToString();
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
		// -----------------------------------------------------------------
	}		
	// =================================================================

	/// <summary>EditablePen-Editor für Eigenschaftsfenster ohne Preview</summary>
	[PermissionSet(SecurityAction.InheritanceDemand,Name="FullTrust")]
	[PermissionSet(SecurityAction.LinkDemand,Name="FullTrust")]
	[SecurityPermissionAttribute(SecurityAction.Demand,Flags=SecurityPermissionFlag.UnmanagedCode)]
	public class EditablePenEditor : UITypeEditor {
		/// <summary>
		/// Created on the first edit and reused for later edits by the same editor instance.
		/// </summary>
		EditablePenEditorDialog editDialog;
		/// <summary>
		/// Holds the value only while EditValue runs; it is reset to null before returning.
		/// </summary>
		object value;

		// Focus: http://msdn.microsoft.com/msdnmag/issues/03/08/FeatureNvsU/default.aspx
		[DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, ExactSpelling=true)]
		static extern IntPtr GetFocus();
		// -----------------------------------------------------------------
		[DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, ExactSpelling=true)]
		static extern IntPtr SetFocus(HandleRef hWnd);
		// -----------------------------------------------------------------


		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
			// Starts as the incoming value, so Cancel or a missing editor service returns it
			// unchanged.
			this.value = value; //temporäres Zwischenspeichern
			// The editor service is only checked for existence; the dialog is shown with
			// ShowDialog, not through the service.
			if (provider != null && (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService)) != null) {
				if (editDialog == null) {
					editDialog = new EditablePenEditorDialog();
				}
				// Takeover der aktuellen Werte:
				EditablePen val = value as EditablePen;

				if (val != null) {
					editDialog.Pen = val.Pen;
				}

				// The focused window handle is saved before the modal dialog and restored in
				// finally, even if ShowDialog throws. A zero handle means nothing had focus, so
				// nothing is restored.
				IntPtr focus = GetFocus();
				try {
					if (editDialog.ShowDialog() == DialogResult.OK) {
						// OK yields a new EditablePen holding the dialog's pen rather than
						// changing the existing object, so a different object is returned.
						this.value = new EditablePen();
						((EditablePen) this.value).Pen = editDialog.Pen;
					}
				} finally {
					if (focus != IntPtr.Zero) {
						SetFocus(new HandleRef(null, focus));
					}
				}
			}
			// The parameter is reused to hold the result so the field can be cleared before
			// returning.
			value = this.value;
			this.value = null;
			return value;
		}
		// -----------------------------------------------------------------
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
			// Read-only properties get no edit button (None); everything else opens the modal
			// dialog.
			if (context != null && context.PropertyDescriptor.IsReadOnly) {
				return UITypeEditorEditStyle.None;
			} else {
				return UITypeEditorEditStyle.Modal;
			}
		}
		// -----------------------------------------------------------------
		public override void PaintValue(PaintValueEventArgs e) {
			// wird im Eigenschaftsfenster bei der Visualisierung automatisch aufgerufen
			base.PaintValue(e);

			// The width is changed on the object returned by Clone, not on e.Value.
			EditablePen penLine = ((ICloneable)e.Value).Clone() as EditablePen;
			// Clamps the line thickness to the preview box: in a box 16 pixels high, a 20-pixel
			// pen is drawn 16 wide.
			if (penLine.Pen.Width > e.Bounds.Height) {
				penLine.Pen.Width = e.Bounds.Height;
			}
			
			try {
				// The line runs across the box at Bottom/2 + 1 using integer division, so Bottom
				// 18 gives y = 10. Any exception from drawing is caught and ignored, leaving the
				// preview without a line.
				e.Graphics.DrawLine(penLine.Pen, 
					e.Bounds.Left, e.Bounds.Bottom/2 + 1, 
					e.Bounds.Right - 1, e.Bounds.Bottom/2 + 1);
			} catch { 
			}
		}
		// -----------------------------------------------------------------
		public override bool GetPaintValueSupported(ITypeDescriptorContext context) {
			// Always true, so the grid reserves a preview area and calls PaintValue.
			return true;
		}
		// -----------------------------------------------------------------
	}
	// =================================================================
}
