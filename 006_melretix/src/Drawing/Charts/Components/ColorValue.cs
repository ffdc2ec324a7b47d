/*
 * Describes one value together with the colour, line width and dash style to draw it with, and
 * records whether a dash style was given explicitly.
 */
using System.Drawing;

namespace melretix.Drawing.Charts.Components
{
   public class ColorValue
   {
      public double Value;
      public Color  Color;
      public int    Width;
      public bool DashStyleSet;

      private DashStyles _dash_style;
      /// <summary>
      /// Assigning through this setter always marks DashStyleSet true.
      /// </summary>
      public DashStyles DashStyle
      {
         get { return _dash_style; }
         set 
         {
            _dash_style = value;
            DashStyleSet = true;
         }
      }

      public ColorValue()
      {
         Value = double.NaN;
         Color = Color.Empty;
         Width = int.MinValue;
         DashStyle = DashStyles.Solid;
         // This must come after the DashStyle assignment above, whose setter has just set the flag
         // to true; NaN, Color.Empty and int.MinValue mark the other fields as unset.
         DashStyleSet = false;
      }

      public ColorValue(double value, Color color, int width, DashStyles dashStyle)
      {
         Value = value;
         Color = color;
         Width = width;
			DashStyle = dashStyle;
			DashStyleSet = true;
      }

      public ColorValue(ColorValue colorValue)
      {
			Value = colorValue.Value;
			Color = colorValue.Color;
			Width = colorValue.Width;
			DashStyle = colorValue.DashStyle;
			// Copied after DashStyle so that a source flag of false is kept rather than
			// overwritten by the setter.
			DashStyleSet = colorValue.DashStyleSet;
      }
   }
}
