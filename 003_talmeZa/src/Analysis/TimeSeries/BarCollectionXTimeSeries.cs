/*
 * Holds a numeric series whose points are tied to bars of a BarCollection by index rather than by
 * time, and derives each point's time from that bar's X value. Values are appended together with
 * their bar index, and the count is taken from the shorter of the index and number lists.
 */
using System;
using System.Collections.Generic;

using System.ComponentModel;

using melretix;

using melretix.Serialization;
using melretix.Collections.Generic;

using talmeZa.Data;
using talmeZa.Data.Collections;

namespace talmeZa.Analysis.TimeSeries
{
    [CustomSerializable("{364B0040-F690-4043-AC3B-7F820F30A58F}")]
    class BarCollectionXTimeSeries : TimeSeries
    {
        public BarCollection Bars;

        /// <summary>
        /// Parallel to NumberSequence: entry i holds the bar index for value i.
        /// </summary>
        List<int> BarIndexesSequence = new List<int>();

        #region Constructors.
        public BarCollectionXTimeSeries(BarCollection bars)
        {
            Bars = bars;
        }
        #endregion

        public void AddToEnd(int barIndex, double number)
        {
            // Extremums are updated before the new point is appended.
            UpdateExtremums();

            BarIndexesSequence.Add(barIndex);
            NumberSequence.Add(number);
            
            // The change event carries the element at the new last position as read through the
            // indexer.
            OnCollectionChanged(this, new CollectionChangeEventArgs(CollectionChangeAction.Add, this[this.Count - 1]));
        }

        public override void AddToEnd(DateTime time, double number)
        {
            // Points need a bar index, so the time-based append is rejected.
            throw new NotSupportedException();        
        }

        protected override void Clear()
        {
            BarIndexesSequence.Clear();

            base.Clear();
        }

        #region TimeSeries overrides

        public override int Count
        {
            get
            {                                                
                // Taking the shorter list keeps Count from reaching an index that one of the lists
                // lacks; the limiter is subtracted afterwards.
                if (BarIndexesSequence.Count > NumberSequence.Count)
                {
                    return NumberSequence.Count - CurrentTimeSeriesLimiter;
                }

                return BarIndexesSequence.Count - CurrentTimeSeriesLimiter;
            }
        }

        public override int RealCount
        {
            get
            {
                if (BarIndexesSequence.Count > NumberSequence.Count)
                {
                    return NumberSequence.Count;
                }

                return BarIndexesSequence.Count;
            }
        }

        public override DateTime GetValueTime(int index)
        {
            if (index < BarIndexesSequence.Count)
            {
                // X is read as a count of milliseconds: multiplying by 10000 gives ticks, so X =
                // 1000 gives one second after DateTime.MinValue.
                return new DateTime((long)(Bars[BarIndexesSequence[index]].X * 10000));
            }
            else
            {
                throw new ArgumentOutOfRangeException("index", index, "No such index in the TimeSeries"); 
            }
        }
        #endregion

        #region ICustomSerializable Members

        public BarCollectionXTimeSeries(Serializer seralizer)
        {
            Serialize(seralizer);
        }

        /// <summary>
        /// Nothing is written or read, so an instance built from a serializer has no Bars and empty
        /// lists.
        /// </summary>
        public override void Serialize(melretix.Serialization.Serializer serializer)
        {            
        }
        #endregion
    }
}
