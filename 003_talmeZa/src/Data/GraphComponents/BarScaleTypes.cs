/*
 * Screen and UserDefined take 0 and 1 implicitly; EntireData is set to 4, so no member has the
 * value 2 or 3.
 */
namespace talmeZa.Data.GraphComponents
{
	public enum BarScaleTypes
	{
		Screen,
		UserDefined,
		EntireData = 4,
	}
}
