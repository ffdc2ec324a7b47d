/*
 * Extends IDataProvider with receiving loaded historical bars, exposing the historical BarRequest,
 * and checking whether a bar type and interval multiplier pair is supported.
 */
using talmeZa.Data.Collections;

namespace talmeZa.Data.Providers
{
	public interface IBarDataProvider : IDataProvider
	{
		void SetHistoricalBars( BarCollection loadedBars, bool allDataLoaded );
		BarRequest HistoricalBarRequest { get; }

		bool SupportedBarTimeIntervalMultiplier( BarType typeOfBarsToGet, int barTimeIntervalMultiplier );
	}
}
