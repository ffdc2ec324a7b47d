/*
 * Read-only view that indexes an underlying time series from its newest end, with index 0 the
 * latest value left after skipping CurrentValueLimiter values.
 */
using System;

namespace talmeZa.Analysis.TimeSeries
{
    public class ReverseReadOnlyTimeSeries : ReadOnlyTimeSeriesWithLimiter
    {
        public ReverseReadOnlyTimeSeries(TimeSeries underlyingTimeSeries) : base(underlyingTimeSeries)
        {            
        }

        public ReverseReadOnlyTimeSeries(TimeSeries underlyingTimeSeries, int currentValueLimiter) :
            base(underlyingTimeSeries, currentValueLimiter)
        {
        }

        public override double this[int reverseIndex]
        {
            get
            {
                // With RealCount 10 and a limiter of 2, reverse index 0 reads underlying index 7
                // and index 1 reads 6.
                return UnderlyingTimeSeries[RealCount - reverseIndex - 1 - CurrentValueLimiter];
            }
            set
            {
                throw new NotSupportedException("Can't modify value in read-only collection");
            }
        }

        public override DateTime GetValueTime(int reverseIndex)
        {
            // Like the indexer, this skips CurrentValueLimiter values, so the
            // time and the value of the same index match.
            return UnderlyingTimeSeries.GetValueTime(RealCount - reverseIndex - 1 - CurrentValueLimiter);
        }

        /// <summary>
        /// Converting to double yields the newest value the view exposes, at index 0.
        /// </summary>
        public static implicit operator double(ReverseReadOnlyTimeSeries timeSeries)
        {
            return timeSeries[0];
        }
    }
}
