/*
 * Combines the bar and real-time quote contracts, adding a real-time bar request with a holdThread
 * flag and events for an updated last bar and refreshed historical bars.
 */
using System;
using talmeZa.Data.Collections;
using talmeZa.Instruments;

namespace talmeZa.Data.Providers
{
	public interface IRealTimeBarDataProvider : IBarDataProvider, IRealTimeDataProvider, IDataProvider
	{
		event UpdateBarHandler UpdateLastBar;
		event EventHandler UpdateHistoricalBars;

		void RequestRealTimeBarData( InstrumentDataRange dataRange, BarType typeOfBarsToGet, int barTimeIntervalMultiplier, BarVolumeType barVolumeType, bool holdThread );
	}
}
