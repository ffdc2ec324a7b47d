/*
 * Picker control specialised to Color, exposing a typed Value that starts as white.
 */
using melretix.Windows.Forms.Pickers;
using System.Drawing;
using System.Drawing.Design;

namespace melretix.Windows.Forms.Pickers {
	public class ColorPicker : PickerBase {
		public ColorPicker() : base(typeof(Color)) {
			Value = Color.White;
		}

		public new Color Value {
			get {
				return (Color)base.Value;
			}
			set {
				base.Value = value;
			}
		}
	}
}
