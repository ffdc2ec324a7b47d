/*
 * A bar-by-bar series of long values, where each new bar starts with the previous bar's value.
 * Index-based reads, writes and appends are reachable only through a cast to
 * ILongSeriesModifyValue.
 */
using System.Collections.Generic;

using talmeZa.Data;
using talmeZa.Analysis;
using talmeZa.Analysis.Internal;
using talmeZa.Analysis.ReportIndicators;
using melretix.Collections.Generic;

namespace talmeZa.Analysis.ValueSeries
{
    /// <summary>
    /// Represents a bar-to-bar time series of whole numeric values.
    /// </summary>
    public class LongSeries : ValueSeries<long>, ILongSeriesModifyValue
    {
        #region Construction

        /// <summary>
        /// Initializes a new <see cref="LongSeries"/>.
        /// </summary>
        public LongSeries()
            : base()
        {
        }

        #endregion Construction

        /// <summary>
        /// The first bar starts at 0, and each later bar copies the last value. For example, [5, 7]
        /// becomes [5, 7, 7] until the new value is set.
        /// </summary>
        protected override void AddNewValue()
        {
            int count = this.List.Count;
            if (count == 0)
            {
                this.Add(0L);
            }
            else
            {
                List.Add(List[count - 1]);
            }
        }

        void ILongSeriesModifyValue.SetValue(int index, long value)
        {
            // Overwrites an existing bar in place; the index must already exist in List.
            List[index] = value;
        }
        long ILongSeriesModifyValue.GetValue(int index)
        {
            return List[index];
        }
        void ILongSeriesModifyValue.AddValue(long value)
        {
            base.Add(value);
        }
    }
}
