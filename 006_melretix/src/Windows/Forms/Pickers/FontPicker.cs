/*
 * Picker for Font values that starts at the system default font and exposes Value as Font.
 */
using System.Drawing;

namespace melretix.Windows.Forms.Pickers
{
   public class FontPicker : PickerBase
	{
      public FontPicker() : base(typeof(Font))
      {
         Value = SystemFonts.DefaultFont;
      }

      public new Font Value
      {
         get { return (Font)base.Value; }
         set { base.Value = value; }
      }
   }
}
