/*
 * Declares one method that returns the implementer's TimeSeries.
 */
namespace talmeZa.Analysis.TimeSeries
{
	public interface ITimeSeries
	{
		TimeSeries GetTimeSeries();
	}
}
