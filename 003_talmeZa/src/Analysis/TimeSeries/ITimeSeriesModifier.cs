/*
 * Internal interface that adds a single Clear call for time series.
 */
namespace talmeZa.Analysis.TimeSeries
{
	internal interface ITimeSeriesModifier
	{
		void Clear();
	}
}
