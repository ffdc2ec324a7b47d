/*
 * Read-only view over another DoubleSeries that hides its first Limiter values by shifting every
 * index up by Limiter.
 */
using System;
using System.Collections.Generic;

namespace talmeZa.Analysis.ValueSeries
{
    class DoubleSeriesWithLimiter : DoubleSeries
    {
        /// <summary>
        /// Left null by the parameterless constructor and must be assigned before any read.
        /// </summary>
        internal DoubleSeries UnderlyingDoubleSeries;
        public int Limiter = 0;

        public DoubleSeriesWithLimiter()
        {
        }

        public DoubleSeriesWithLimiter(DoubleSeries underlyingDoubleSeries)
        {
            UnderlyingDoubleSeries = underlyingDoubleSeries;
        }

        #region IList<double> Members
                        
        public override double this[int index]
        {
            get
            {
                // With Limiter 2, index 0 reads underlying index 2.
                return UnderlyingDoubleSeries[index + this.Limiter];
            }
            set
            {
                throw new NotSupportedException("DoubleSeriesWithLimiter values can't be modified");
            }
        }

        #endregion

        #region ICollection<double> Members
                
        public override int Count
        {
            get
            {
                int count = UnderlyingDoubleSeries.Count - this.Limiter;
                
                // Clamped at zero: 5 underlying values with Limiter 7 give 0, not -2.
                if (count <= 0)
                {
                    return 0;
                }

                return count;
            }
        }

        #endregion
    }
}
