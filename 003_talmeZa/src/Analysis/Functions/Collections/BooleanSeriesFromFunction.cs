/*
 * Turns a per-bar boolean calculation into a read-only BooleanSeries that stores nothing.
 * Subclasses implement Calculate for a number of bars back, and the indexer, the implicit bool
 * conversion and Count are all built on it or on Limiter.
 */
using System;
using talmeZa.Analysis.ValueSeries;

namespace talmeZa.Analysis.Functions.Collections
{
    public abstract class BooleanSeriesFromFunction : BooleanSeries
    {
        protected abstract bool Calculate(int calculateOnNBarBack);
        public BooleanSeriesFromFunction() { }

        public static implicit operator bool(BooleanSeriesFromFunction seriesFromFunction)
        {
            // Reads the current bar as zero bars back, without adding Limiter.
            return seriesFromFunction.Calculate(0);
        }

        public override bool this[int index]
        {
            get
            {
                // The offset Limiter is added so shifted views ask Calculate for the right bar back.
                return Calculate(index + Limiter);
            }
            set
            {
                throw new NotSupportedException("BooleanSeriesFromFunction values can't be modified");
            }
        }

        public override int Count
        {
            get { return RealCount - Limiter; }
        }

        public override int RealCount
        {
            get { return int.MaxValue; }
        }
    }
}
