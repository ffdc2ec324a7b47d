/*
 * Numbering starts at 1, so a zeroed value matches no member.
 */
namespace talmeZa.Instruments
{
	public enum InstrumentDataRangeType
	{
		BarsBack = 1,
		FirstDate = 2,
		DaysBack = 3,
		WeeksBack = 4,
		MonthsBack = 5,
		YearsBack = 6
	}
}
