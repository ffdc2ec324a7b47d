/*
 * Picker control for HatchStyle values, starting at Cross, with text entry disabled. A private
 * editor paints a hatch swatch for the current value.
 */
using melretix.Windows.Forms.Pickers;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;

namespace melretix.Windows.Forms.Pickers {
	public class HatchStylePicker : PickerBase {
		public HatchStylePicker() : base(typeof(HatchStyle)) {
			Value = HatchStyle.Cross;
			Editor = new HatchStyleEditor();
			TextEditable = false;
		}

		public new HatchStyle Value {
			get {
				return (HatchStyle)base.Value;
			}
			set {
				base.Value = value;
			}
		}

		private class HatchStyleEditor : UITypeEditor {
			public HatchStyleEditor() : base() {
			}

			/// <summary>
			/// None means no drop-down or dialog; the editor only draws the preview.
			/// </summary>
			public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
				return UITypeEditorEditStyle.None;
			}

			public override bool GetPaintValueSupported(ITypeDescriptorContext context) {
				return true;
			}

			public override void PaintValue(PaintValueEventArgs e) {
				if (e.Value != null) {
					HatchStyle hs = (HatchStyle)e.Value;
					Rectangle rectangle = e.Bounds;
					Brush brush = new HatchBrush(hs, SystemColors.WindowText, SystemColors.Window);
					try {
						GraphicsState state = e.Graphics.Save();
						// Anchors the hatch pattern at the swatch's top-left corner so it looks
						// the same wherever the swatch is drawn. The saved state restores the
						// previous origin.
						e.Graphics.RenderingOrigin = new Point(rectangle.X, rectangle.Y);
						e.Graphics.FillRectangle(brush, rectangle);
						e.Graphics.Restore(state);
					} finally {
						brush.Dispose();
					}
				}
			}
		}
	}
}
