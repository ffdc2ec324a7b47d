using System.Drawing;

namespace talmeZa.Data
{
	public struct ConvertibleColor
	{
		/// <summary>
		/// Implicit conversion from Color to ConvertibleColor
		/// </summary>
		public static implicit operator ConvertibleColor(Color color)
		{
			return new ConvertibleColor() { Color = color } ;
		}
		/// <summary>
		/// Implicit conversion from ConvertibleColor to Color
		/// </summary>
		public static implicit operator Color(ConvertibleColor color)
		{
			return color.Color;
		}
		/// <summary>
		/// Implicit conversion from double value in ARGB to ConvertibleColor
		/// </summary>
		public static implicit operator ConvertibleColor(double colorValue)
		{
			// Truncates the double to int and reads it as ARGB, so the alpha byte comes from bits
			// 24 to 31.
			return new ConvertibleColor() { Color = Color.FromArgb((int)colorValue) };
		}
		/// <summary>
		/// Implicit conversion from ConvertibleColor to double value in RGB
		/// </summary>
		public static implicit operator double(ConvertibleColor color)
		{
			// Only RGB values
			return color.Color.ToArgb() & 0xFFFFFF;
		}
		/// <summary>
		/// Implicit conversion from int value in ARGB to ConvertibleColor
		/// </summary>
		public static implicit operator ConvertibleColor(int colorValue)
		{
			return new ConvertibleColor() { Color = Color.FromArgb(colorValue) };
		}
		/// <summary>
		/// Implicit conversion from ConvertibleColor to int value in RGB
		/// </summary>
		public static implicit operator int(ConvertibleColor color)
		{
			// Only RGB values
			return color.Color.ToArgb() & 0xFFFFFF;
		}
		
		private Color Color;
	}
}
