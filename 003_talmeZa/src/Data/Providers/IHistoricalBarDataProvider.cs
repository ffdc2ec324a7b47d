/*
 * Adds a historical bar request by data range, bar type, interval multiplier and volume type, plus
 * events for delivered bars and cache loading and saving; SaveIntervalToCache shares the
 * SaveToCacheEventHandler type.
 */
using talmeZa.Data.Collections;
using talmeZa.Instruments;

namespace talmeZa.Data.Providers
{
	public interface IHistoricalBarDataProvider : IBarDataProvider, IDataProvider
	{
		void RequestHistoricalBarData( InstrumentDataRange dataRange, BarType typeOfBarsToGet, int barTimeIntervalMultiplier, BarVolumeType barVolumeType );

		event NewBarsEventHandler NewBars;
		event LoadFromCacheEventHandler LoadFromCache;
		event SaveToCacheEventHandler SaveToCache;
		event SaveToCacheEventHandler SaveIntervalToCache;
	}
}
