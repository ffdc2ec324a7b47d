using System.ComponentModel;

namespace melretix.Drawing.Charts.Components
{
	/// <summary>
	/// Where a graph's Y range comes from: the visible values (Screen), the user (UserDefined), the
	/// graph it lies on (Parent), the shared range widened by the visible values (Shared), or all
	/// values (EntireData). The second names are the ones bar graphs use for the same values; a
	/// bar scale type is cast to these by value. The hidden names are not offered in a grid.
	/// </summary>
	[TypeConverter(typeof(melretix.Windows.Forms.AliasedEnumConverter))]
	public enum ScaleTypes
	{
		Screen = 0,
		UserDefined = 1,
		Parent = 2,
		Shared = 3,
		EntireData = 4,

		[Browsable(false)] SeriesScale = Screen,
		[Browsable(false)] FixedScale = UserDefined,
		[Browsable(false)] AbsoluteScale = Parent,
		[Browsable(false)] AbsoluteAndVisibleSeriesScale = Shared,
		[Browsable(false)] AbsoluteAndSeriesScale = EntireData,
		[Browsable(false)] Linear = Screen,
		[Browsable(false)] PriceXYScaling = Screen,
	}
}
