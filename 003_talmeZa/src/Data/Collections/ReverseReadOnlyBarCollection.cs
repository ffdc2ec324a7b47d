/*
 * Presents an existing bar collection backwards, so index 0 is the newest visible bar, with
 * Limiter hiding a number of the newest bars. Each constructor passes the source collection to the
 * base class and then calls internal_construct, which builds twelve series objects bound to this
 * wrapper. The series properties return those objects. The indexer and ForEach read the underlying
 * InnerBarsList directly and apply the Limiter offset themselves. Most search, copy and conversion
 * members of the list API are overridden to throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using melretix.Collections.Generic;
using System.Collections.ObjectModel;

namespace talmeZa.Data.Collections
{
    /// <summary>
    /// Same as ReadOnlyBarCollectionWithLimiter, only that all series are calculated in reverse chronological order
    /// </summary>
    public class ReverseReadOnlyBarCollection
        : ReadOnlyBarCollectionWithLimiter, IDisposable
    {
        /// <summary>
        /// Set the first time the guarded block in Dispose runs, so the base disposal inside that
        /// block happens only once per instance.
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// Six time-series views: open, close, high and low, plus open interest and volume. They
        /// are created in internal_construct and returned by the matching TimeSeries properties.
        /// The price ones are stored as the price-type subclass but exposed through the base series
        /// type.
        /// </summary>
        private BarCollection.BarPriceTypeBarCollectionTimeSeries _open_time_series;
        private BarCollection.BarPriceTypeBarCollectionTimeSeries _close_time_series;
        private BarCollection.BarPriceTypeBarCollectionTimeSeries _high_time_series;
        private BarCollection.BarPriceTypeBarCollectionTimeSeries _low_time_series;
        private BarCollection.BarCollectionTimeSeries _open_interest_time_series;
        private BarCollection.BarCollectionTimeSeries _volume_time_series;

        /// <summary>
        /// The double-valued counterparts of the time series above, built the same way and returned
        /// by the matching Series properties.
        /// </summary>
        private BarCollection.BarPriceTypeBarCollectionDoubleSeries _open_series;
        private BarCollection.BarPriceTypeBarCollectionDoubleSeries _close_series;
        private BarCollection.BarPriceTypeBarCollectionDoubleSeries _high_series;
        private BarCollection.BarPriceTypeBarCollectionDoubleSeries _low_series;
        private BarCollection.BarCollectionDoubleSeries _open_interest_series;
        private BarCollection.BarCollectionDoubleSeries _volume_series;

        /// <summary>
        /// Returns a <see cref="Bar"/> at the specified <code>reverseIndex</code> back.
        /// Parameter <code>index</code> must be greater than or equal to 0. 
        /// 0 will return the current bar, 1 the last bar and so on.
        /// </summary>
        /// <param name="reverseIndex"></param>
        /// <returns></returns>
        public override Bar this[int reverseIndex]
        {
            get
            {
                // Uses the underlying collection's InnerBarsList directly, so the Limiter offset
                // has to be applied by hand below.
                List<Bar> bars = this.UnderlyingBarCollection.InnerBarsList;
                int count = bars.Count;
                // Turns a reverse index into a forward position: count minus reverseIndex minus
                // one, then moved down by Limiter so the newest Limiter bars are skipped. With 10
                // bars and Limiter 2, reverseIndex 0 gives position 7 and reverseIndex 7 gives
                // position 0.
                int index = count - reverseIndex - 1 - Limiter;
                // A negative position means the request reaches back before the oldest stored bar,
                // as reverseIndex 8 does in the example above. It is reported as
                // NotEnoughDataException carrying the reverse index that was asked for.
                if (index < 0 || index > count)
                {
                    throw new NotEnoughDataException(reverseIndex, "No such data in ReverseReadOnlyBarCollection");
                }
                return bars[index];
            }
        }

        /// <summary>
        /// Must run after the base constructor in every constructor; until it does, every series
        /// property returns null. Each series is handed this wrapper rather than the underlying
        /// collection.
        /// </summary>
        private void internal_construct()
        {
            _open_time_series = new BarCollection.OpenBarCollectionTimeSeries(this);
            _close_time_series = new BarCollection.CloseBarCollectionTimeSeries(this);
            _high_time_series = new BarCollection.HighBarCollectionTimeSeries(this);
            _low_time_series = new BarCollection.LowBarCollectionTimeSeries(this);
            _open_interest_time_series = new BarCollection.OpenInterestBarCollectionTimeSeries(this);
            _volume_time_series = new BarCollection.VolumeBarCollectionTimeSeries(this);

            _open_series = new BarCollection.OpenBarCollectionDoubleSeries(this);
            _close_series = new BarCollection.CloseBarCollectionDoubleSeries(this);
            _high_series = new BarCollection.HighBarCollectionDoubleSeries(this);
            _low_series = new BarCollection.LowBarCollectionDoubleSeries(this);
            _open_interest_series = new BarCollection.OpenInterestBarCollectionDoubleSeries(this);
            _volume_series = new BarCollection.VolumeBarCollectionDoubleSeries(this);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReverseReadOnlyBarCollection"/> class.
        /// </summary>
        /// <param name="underlyingBarCollection">The underlying bar collection.</param>
        public ReverseReadOnlyBarCollection(BarCollection underlyingBarCollection)
            : base(underlyingBarCollection)
        {
            this.internal_construct();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReverseReadOnlyBarCollection"/> class.
        /// </summary>
        /// <param name="underlyingBarCollection">The underlying bar collection.</param>
        /// <param name="currentBarLimiter">The limiter.</param>
        public ReverseReadOnlyBarCollection(BarCollection underlyingBarCollection, int currentBarLimiter)
            : base(underlyingBarCollection, currentBarLimiter)
        {
            this.internal_construct();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReverseReadOnlyBarCollection"/> class.
        /// </summary>
        /// <param name="underlyingBarCollection">The base collection.</param>
        public ReverseReadOnlyBarCollection(ReadOnlyBarCollectionWithLimiter underlyingBarCollection)
            : base(underlyingBarCollection)
        {
            this.internal_construct();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReverseReadOnlyBarCollection"/> class.
        /// </summary>
        /// <param name="underlyingBarCollection">The base collection.</param>
        /// <param name="currentBarLimiter">The limiter.</param>
        public ReverseReadOnlyBarCollection(ReadOnlyBarCollectionWithLimiter underlyingBarCollection, int currentBarLimiter)
            : base(underlyingBarCollection, currentBarLimiter)
        {
            this.internal_construct();
        }

        protected override void Dispose(bool disposing)
        {
            // Locking on the instance makes the flag check and update atomic when Dispose is
            // called from several threads.
            lock (this)
            {
                if (!_disposed)
                {
                    base.Dispose(disposing);
                    _disposed = true;
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Indicates if the last bar is real-time or not.
        /// </summary>
        public override bool LastBarIsRealTime
        {
            get
            {
                // A nonzero CurrentBarLimiter hides the newest bars, so the last visible bar is
                // reported as not real-time even when the underlying last bar is real-time.
                return base.LastBarIsRealTime && this.CurrentBarLimiter == 0;
            }
        }

        public override BarCollection.BarCollectionTimeSeries OpenTimeSeries
        {
            get { return _open_time_series; }
        }

        public override BarCollection.BarCollectionTimeSeries CloseTimeSeries
        {
            get { return _close_time_series; }
        }

        public override BarCollection.BarCollectionTimeSeries HighTimeSeries
        {
            get { return _high_time_series; }
        }

        public override BarCollection.BarCollectionTimeSeries LowTimeSeries
        {
            get { return _low_time_series; }
        }

        public override BarCollection.BarCollectionTimeSeries OpenInterestTimeSeries
        {
            get { return _open_interest_time_series; }
        }

        public override BarCollection.BarCollectionTimeSeries VolumeTimeSeries
        {
            get { return _volume_time_series; }
        }

        public override BarCollection.BarCollectionDoubleSeries OpenSeries
        {
            get { return _open_series; }
        }

        public override BarCollection.BarCollectionDoubleSeries CloseSeries
        {
            get { return _close_series; }
        }

        public override BarCollection.BarCollectionDoubleSeries HighSeries
        {
            get { return _high_series; }
        }

        public override BarCollection.BarCollectionDoubleSeries LowSeries
        {
            get { return _low_series; }
        }

        public override BarCollection.BarCollectionDoubleSeries OpenInterestSeries
        {
            get { return _open_interest_series; }
        }

        public override BarCollection.BarCollectionDoubleSeries VolumeSeries
        {
            get { return _volume_series; }
        }

        /// <summary>
        /// This member and the overrides after it, up to ForEach, throw NotSupportedException
        /// rather than acting on the reversed, limited view. Callers must use the indexer or
        /// ForEach instead.
        /// </summary>
        public override ReadOnlyCollection<Bar> AsReadOnly()
        {
            throw new NotSupportedException();
        }

        public override int BinarySearch(Bar item)
        {
            throw new NotSupportedException();
        }

        public override int BinarySearch(Bar item, IComparer<Bar> comparer)
        {
            throw new NotSupportedException();
        }

        public override int BinarySearch(int index, int count, Bar item, IComparer<Bar> comparer)
        {
            throw new NotSupportedException();
        }

        public override System.Collections.Generic.List<TOutput> ConvertAll<TOutput>(Converter<Bar, TOutput> converter)
        {
            throw new NotSupportedException();
        }

        public override void CopyTo(Bar[] array)
        {
            throw new NotSupportedException();
        }

        public override void CopyTo(int index, Bar[] array, int arrayIndex, int count)
        {
            throw new NotSupportedException();
        }

        public override int FindIndex(int startIndex, int count, Predicate<Bar> match)
        {
            throw new NotSupportedException();
        }

        public override Bar FindLast(Predicate<Bar> match)
        {
            throw new NotSupportedException();
        }

        public override int FindLastIndex(int startIndex, int count, Predicate<Bar> match)
        {
            throw new NotSupportedException();
        }

        public override System.Collections.Generic.List<Bar> GetRange(int index, int count)
        {
            throw new NotSupportedException();
        }

        public override int IndexOf(Bar item, int index, int count)
        {
            throw new NotSupportedException();
        }

        public override int LastIndexOf(Bar item, int index, int count)
        {
            throw new NotSupportedException();
        }

        public override bool TrueForAll(Predicate<Bar> match)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not supported by this collection.
        /// </summary>
        /// <param name="match">The Predicate delegate that defines the conditions of the element to search for.</param>
        /// <param name="barsBack">How many bars to search in</param>
        /// <returns>Never returns; always throws <see cref="NotSupportedException"/>.</returns>
        public bool Exists(Predicate<Bar> match, int barsBack)
        {
            throw new NotSupportedException();
        }

        public override Bar Find(Predicate<Bar> match)
        {
            throw new NotSupportedException();
        }

        public override System.Collections.Generic.List<Bar> FindAll(Predicate<Bar> match)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Visits as many bars as Count reports, using the limited overload below.
        /// </summary>
        public override void ForEach(Action<Bar> action)
        {
            ForEach(action, this.Count);
        }

        /// <summary>
        /// Walks the underlying list forwards, oldest first, over the barsBack bars just before the
        /// hidden ones. The last bar visited is the same bar the indexer returns for reverse index
        /// 0. With 10 bars, Limiter 2 and barsBack 3, positions 5, 6 and 7 are passed to action in
        /// that order.
        /// </summary>
        public void ForEach(Action<Bar> action, int barsBack)
        {
            List<Bar> bars = this.UnderlyingBarCollection.InnerBarsList;
            int count = bars.Count;
            int limiter = this.Limiter;
            for (int i = count - barsBack - limiter; i < count - limiter; i++)
            {
                action(bars[i]);
            }
        }
    }
}
