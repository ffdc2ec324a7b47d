using System;

using talmeZa.Analysis.TimeSeries;

namespace talmeZa.Analysis.Functions
{
	/// <summary>
	/// Static helpers only; the private constructor prevents instances.
	/// </summary>
	public class Average
	{
		#region Construction
		/// <summary>
		/// Default constructor
		/// </summary>
		private Average()
		{
		}
		#endregion Construction
		#region Methods

		/// <summary>
		/// Calculates the Simple average (mean).
        /// 
        /// Note: Unlike the summary functions reverse series are used in these calculations 
        /// as the average (or other averaging function as defined in the Averge function object) 
        /// is multiplied by the order of the average.  Summary is used as it ignores non numeric values.
		/// </summary>
		/// <param name="timeSeries">
		/// The data to be averaged, that is the mean calculated on.
		/// </param>
		/// <param name="order">
		/// The order (number of elements) to be used in the calculation.
		/// </param>
		/// <returns>
		/// A value which is equal to the simple average of the set of data.
		/// </returns>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// The order parameter is 0.
		/// </exception>
        /// <remarks>
        /// Uses a summary function in case of null values.
        /// </remarks>
        public static double SimpleAverage(ReverseReadOnlyTimeSeries timeSeries, int order)
        {
            // Simple average is equal to the sum of the data
            // divided by the number of data (order).
            if (order == 0)
            {
                // Only an order of zero is rejected here.
                throw new ArgumentOutOfRangeException("order", order,
                    "Order cannot be 0");
            }
            // The sum covers positions 0 to order-1 of the reversed series, which are the latest
            // values. For example, order 3 over 4, 6 and 8 gives 18 / 3 = 6.
            int start = order - 1;

            // The sum is divided by order, not by how many values Summary counted.
            return Summary.Calculate(timeSeries, 0, start) / order;
        }
		#endregion Methods
	}
}
