/*
 * Exposes a per-bar string calculation as a read-only StringSeries. Calculate receives how many
 * bars back to compute, the indexer shifts that by Limiter, and the implicit string conversion
 * asks for zero bars back.
 */
using System;
using talmeZa.Analysis.ValueSeries;

namespace talmeZa.Analysis.Functions.Collections
{
    public abstract class StringSeriesFromFunction : StringSeries
    {
        protected abstract string Calculate(int calculateOnNBarBack);
        public StringSeriesFromFunction() { }

        public static implicit operator string(StringSeriesFromFunction seriesFromFunction)
        {
            return seriesFromFunction.Calculate(0);
        }

        public override string this[int index]
        {
            get
            {
                // The offset Limiter is added so shifted views ask Calculate for the right bar back.
                return Calculate(index + Limiter);
            }
            set
            {
                throw new NotSupportedException("StringSeriesFromFunction values can't be modified");
            }
        }

        public override int Count
        {
            get { return RealCount - Limiter; }
        }

        public override int RealCount
        {
            // int.MaxValue makes the computed series look endless, so Count shrinks only by
            // Limiter and never depends on stored data.
            get { return int.MaxValue; }
        }
    }
}
