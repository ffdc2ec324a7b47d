/*
 * Exposes a single read-write integer, CurrentLimiter, on whatever implements it.
 */
namespace talmeZa.Analysis
{
	public interface ISeriesLimiter
	{
	  int CurrentLimiter { get; set; }
	}
}
