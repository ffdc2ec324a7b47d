using talmeZa.Analysis.TimeSeries;

namespace talmeZa.Analysis.Functions
{
	public class Summary
	{
		// This class can't be instantiated
		private Summary() { }

		/// <summary>
		/// Calculates Summary
		/// </summary>
		/// <param name="timeSeries">ReverseReadOnlyTimeSeries</param>
		/// <param name="start_index">Start index</param>
		/// <param name="end_index">End index</param>
		/// <returns>Summary for specified range in specified time series</returns>
		public static double Calculate(ReverseReadOnlyTimeSeries timeSeries, int start_index, int end_index)
		{
			// If the series has fewer items than the inclusive range needs, the sum is 0. For
			// example, indexes 2..4 need at least 5 items.
			double result = 0;

			if (timeSeries.Count > end_index)
				for (int i = start_index; i <= end_index; i++)
					result += timeSeries[i];

			return result;
		}

	}
}
