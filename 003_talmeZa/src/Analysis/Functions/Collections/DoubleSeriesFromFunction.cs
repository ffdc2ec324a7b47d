/*
 * Wraps a per-bar double calculation as a read-only DoubleSeries. Values are computed through
 * Calculate on each read, writes throw, and the series reports unbounded history.
 */
using System;
using talmeZa.Analysis.ValueSeries;

namespace talmeZa.Analysis.Functions.Collections
{
    public abstract class DoubleSeriesFromFunction : DoubleSeries
    {
        protected abstract double Calculate(int calculateOnNBarBack);
        public DoubleSeriesFromFunction() { }

        public static implicit operator double(DoubleSeriesFromFunction doubleSeriesFromFunction)
        {
            return doubleSeriesFromFunction.Calculate(0);
        }

        public override double this[int index]
        {
            get
            {
                // The offset Limiter is added so shifted views ask Calculate for the right bar back.
                return Calculate(index + Limiter);
            }
            set
            {
                throw new NotSupportedException("DoubleSeriesFromFunction values can't be modified");
            }
        }

        public override int Count
        {
            // RealCount is int.MaxValue, so Count is int.MaxValue minus Limiter; a Limiter of 5
            // yields int.MaxValue − 5.
            get { return RealCount - Limiter; }
        }

        public override int RealCount
        {
            get { return int.MaxValue; }
        }
    }
}
