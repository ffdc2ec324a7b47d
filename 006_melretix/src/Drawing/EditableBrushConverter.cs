/*
 * Converts EditableBrush to and from text. A single field is read as a solid color. Three fields
 * separated by semicolons are read as foreground color, background color and hatch style, which
 * gives a HatchBrush. Writing reverses this, joining the parts with "; ", and both directions use
 * invariant culture.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Globalization;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace melretix.Drawing
{
    public class EditableBrushConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
            if (sourceType == typeof(string)) {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) {
            // Only an exact string type is parsed here; any other value falls through to the base
            // converter.
            if ((value != null) && (value.GetType() == typeof(string))) {
                ColorConverter colorConverter = new ColorConverter();
                EnumConverter hatchStyleConverter = new EnumConverter(typeof(HatchStyle));
                // For example, "Red" splits into one word and gives a SolidBrush, while
                // "Red;White;Cross" splits into three words and gives a HatchBrush with a Red
                // foreground.
                string[] words = ((string)value).Split(new char[] { ';' });
                if (words.Length == 1) {
                    return new EditableBrush(new SolidBrush((Color)colorConverter.ConvertFromInvariantString(words[0])));
                }
                if (words.Length == 3) {
                    Color foreColor = (Color)colorConverter.ConvertFromInvariantString(words[0]);
                    Color backColor = (Color)colorConverter.ConvertFromInvariantString(words[1]);
                    HatchStyle hatchStyle = (HatchStyle)hatchStyleConverter.ConvertFromInvariantString(words[2]);
                    return new EditableBrush(new HatchBrush(hatchStyle, foreColor, backColor));
                }
                // Any other field count, such as two, returns null instead of throwing.
                return null;
            }
            return base.ConvertFrom(context, culture, value);
        }
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) {
            if (destinationType == typeof(string)) {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                ColorConverter colorConverter = new ColorConverter();
                EnumConverter hatchStyleConverter = new EnumConverter(typeof(HatchStyle));
                EditableBrush editableBrush = value as EditableBrush;
                System.Text.StringBuilder builder = new System.Text.StringBuilder();
                SolidBrush solidBrush = editableBrush.Brush as SolidBrush;
                HatchBrush hatchBrush = editableBrush.Brush as HatchBrush;

                // A solid brush writes one color and a hatch brush writes three parts; any other
                // brush type writes an empty string.
                if (solidBrush != null)
                {
                    builder.Append(colorConverter.ConvertToInvariantString(
                    solidBrush.Color));
                }
                else if (hatchBrush != null) {
                    builder.Append(colorConverter.ConvertToInvariantString(
                        hatchBrush.ForegroundColor));
                    // The separator includes a space, while parsing splits only on the semicolon.
                    builder.Append("; ");
                    builder.Append(colorConverter.ConvertToInvariantString(
                        hatchBrush.BackgroundColor));
                    builder.Append("; ");
                    builder.Append(hatchStyleConverter.ConvertToInvariantString(
                        hatchBrush.HatchStyle));
                }
                return builder.ToString();
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
