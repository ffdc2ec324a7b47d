using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace melretix.Drawing {
	public class EditableFontEditor : FontEditor {
		public EditableFontEditor() : base() {
		}

		/// <summary>
		/// FontEditor paints from a real Font, so the wrapper is unwrapped first.
		/// </summary>
		public override void PaintValue(System.Drawing.Design.PaintValueEventArgs e) {
			// Pass the painting off to the base class using a real Font. Otherwise we run into problems.
			base.PaintValue(new System.Drawing.Design.PaintValueEventArgs(e.Context, ((EditableFont)e.Value).Font, e.Graphics, e.Bounds));
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
			if(value != null) {
				object retval = base.EditValue(context, provider, ((EditableFont)value).Font);
				if(retval != null) {
					// The result is wrapped so the property keeps its EditableFont type. A null
					// value yields null.
					return new EditableFont((Font)retval);
				}
			}

			return null;
		}
	}
}
