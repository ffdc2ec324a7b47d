using System.ComponentModel;

namespace melretix.Drawing.Charts.Components
{
	/// <summary>
	/// Line styles, numbered as the pen styles of GdiGraphics (and as System.Drawing's DashStyle),
	/// so a value casts to either. The hidden names are other spellings of the same styles.
	/// </summary>
	[TypeConverter(typeof(melretix.Windows.Forms.AliasedEnumConverter))]
	public enum DashStyles
	{
		Solid = 0,
		Dash = 1,
		Dot = 2,
		DashDot = 3,
		DashDotDot = 4,

		[Browsable(false)] DotDash = DashDot,
		[Browsable(false)] DotDotDot = DashDotDot,
	}
}
