/*
 * Declares the write side of a bar collection: real-time flags for the collection and its last
 * bar, handlers for new quotes, trades and last-bar changes, bar lookup by end time or X
 * coordinate, a Hidden flag, and removal of bars outside an InstrumentDataRange.
 */
using talmeZa.Instruments;

namespace talmeZa.Data.Collections
{
	public interface IBarCollectionModifier
	{
		bool IsRealTime { get; set ;}
		bool LastBarIsRealTime { get; set; }
		void OnNewQuote( Quote quote );
		void OnNewTrade( Trade trade );
		void OnLastBarChanged( Bar updatedBar );
		int FindBarByEndTime( System.DateTime universalbarEndTime, bool findExactBar );
		int FindBarByX( double barX, bool findExactBar );
		int FindVisuallyClosestBarByX( double barX );

		bool Hidden { get; set; }

		bool ShouldRunJoinAlways { get; }

		void RemoveOutOfRangeBars(  InstrumentDataRange currentInstrumentDataRange );

		bool IsLastTickInTradingSesstion { get; }

		bool IsLastTickWrong { get; }
	}
}
