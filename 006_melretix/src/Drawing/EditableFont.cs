/*
 * Wraps a System.Drawing.Font so it can be edited in a property grid through the custom converter
 * and editor, and converts implicitly back to a Font. Its string form, produced and parsed by the
 * converter, is also what cloning goes through.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;

namespace melretix.Drawing {
	[Serializable]
	[TypeConverter(typeof(melretix.Drawing.EditableFontConverter))]
	[Editor(typeof(melretix.Drawing.EditableFontEditor), typeof(System.Drawing.Design.UITypeEditor))]
	public class EditableFont : System.ICloneable {
		internal System.Drawing.Font Font = null;

		public EditableFont() : base() {
			Font = new System.Drawing.Font("Arial", 9);
		}

		public EditableFont(System.Drawing.Font font) : base() {
			Font = font;
		}

		public EditableFont(string fontDescription) : base() {
			Font = ((melretix.Drawing.EditableFont)new melretix.Drawing.EditableFontConverter().ConvertFromInvariantString(fontDescription)).Font;
		}

		public static implicit operator System.Drawing.Font(EditableFont font) {
			return font.Font;
		}
		public override string ToString() {
			return new melretix.Drawing.EditableFontConverter().ConvertToString(this);
		}

		/// <summary>
		/// Round-trips through the string form, so the clone gets its own Font instance.
		/// </summary>
		object ICloneable.Clone() {
			return new EditableFont(ToString());
		}
	}
}
