using System.ComponentModel;

namespace melretix.Windows.Forms
{
	/// <summary>
	/// A yes/no choice that a property grid shows as a drop-down of two words; NO is another
	/// spelling of No that the grid does not offer.
	/// </summary>
	[TypeConverter(typeof(AliasedEnumConverter))]
	public enum YesNoEnum
	{
		No,
		Yes,

		[Browsable(false)] NO = No,
	}
}
