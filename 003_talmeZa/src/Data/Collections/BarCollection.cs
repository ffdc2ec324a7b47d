/*
 * Holds an ordered list of price bars for one instrument. Incoming bars are screened against a
 * date window and the instrument's trading sessions, numbered, and folded into a running high/low
 * range. Each bar field is also exposed as read-only time-series and double-series views; these
 * read straight through the collection, adding their own limiter offset to each index. Static and
 * virtual helpers merge two collections, build daily, weekly or monthly bars from finer ones, and
 * binary-search bars by end time or X. An internal Limiter hides trailing bars from Count, and
 * subclasses handle live quotes and trades through the abstract hooks.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using System.ComponentModel;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;


using melretix;
using melretix.Collections.Generic;
using melretix.Serialization;
using melretix.Drawing.Charts;

using talmeZa.Instruments;
using talmeZa.Analysis;
using talmeZa.Analysis.ValueSeries;
using talmeZa.Analysis.TimeSeries;

namespace talmeZa.Data.Collections
{
    #region Declarations

    /// <summary>
    /// This class is a base for all BarCollections.
    /// In order to create descendants of this method
    /// Use BarFactory methods.
    /// </summary>
    /// 
    public abstract class BarCollection : GenericListCollectionBaseWithEvents<Bar>, IDataSeries, ICloneable, ISeriesLimiter,
        melretix.Serialization.ICustomSerializable, IBarCollectionModifier, IDisposable
    {
        #region TimeSeries class declarations
        //Declarations
        //TimeSeries for Bars.Open
        protected class OpenBarCollectionTimeSeries : BarPriceTypeBarCollectionTimeSeries
        {
            public OpenBarCollectionTimeSeries(BarCollection barCollection)
                : base(barCollection)
            {
            }

            /// <summary>
            /// Read-only view of each bar's Open. Index 0 maps to the bar at position
            /// CurrentTimeSeriesLimiter.
            /// </summary>
            public override double this[int index]
            {
                get
                {
                    // The view's own limiter shifts the index. For example, with
                    // CurrentTimeSeriesLimiter 5, index 0 reads bar 5 and index 3 reads bar 8.
                    int currentIndex = index + CurrentTimeSeriesLimiter;
                    try
                    {
                        return BarCollection[currentIndex].Open;
                    }
                    catch (Exception)
                    {
                        // Any failure from the collection indexer becomes NotEnoughDataException.
                        // It reports the caller's index, not the shifted one.
                        throw new NotEnoughDataException(index, "No such data in OpenBarCollectionTimeSeries");
                    }
                }
            }


            /// <summary>
            /// This value is what the implicit conversion to BarPriceType on the base class
            /// returns.
            /// </summary>
            public override BarPriceType BarPriceType
            {
                get
                {
                    return BarPriceType.Open;
                }
            }
        }

        //TimeSeries for Bars.Close
        protected class CloseBarCollectionTimeSeries : BarPriceTypeBarCollectionTimeSeries
        {
            public CloseBarCollectionTimeSeries(BarCollection barCollection)
                : base(barCollection)
            {
            }

            /// <summary>
            /// Uses the same limiter-offset lookup as the Open view, reading Close instead.
            /// </summary>
            public override double this[int index]
            {
                get
                {
                    int currentIndex = index + CurrentTimeSeriesLimiter;
                    try
                    {
                        return BarCollection[currentIndex].Close;
                    }
                    catch (Exception)
                    {
                        // The reported index is the unshifted one the caller passed in.
                        throw new NotEnoughDataException(index, "No such data in CloseBarCollectionTimeSeries");

                    }


                }
            }

            public override BarPriceType BarPriceType
            {
                get
                {
                    return BarPriceType.Close;
                }
            }
        }

        //TimeSeries for Bars.High
        protected class HighBarCollectionTimeSeries : BarPriceTypeBarCollectionTimeSeries
        {
            public HighBarCollectionTimeSeries(BarCollection barCollection)
                : base(barCollection)
            {
            }

            /// <summary>
            /// Uses the same offset lookup, reading each bar's High.
            /// </summary>
            public override double this[int index]
            {
                get
                {
                    int currentIndex = index + CurrentTimeSeriesLimiter;
                    try
                    {
                        return BarCollection[currentIndex].High;
                    }
                    catch (Exception)
                    {
                        throw new NotEnoughDataException(index, "No such data in HighBarCollectionTimeSeries");
                    }
                }
            }

            public override BarPriceType BarPriceType
            {
                get
                {
                    return BarPriceType.High;
                }
            }
        }

        //TimeSeries for Bars.Low
        protected class LowBarCollectionTimeSeries : BarPriceTypeBarCollectionTimeSeries
        {
            public LowBarCollectionTimeSeries(BarCollection barCollection)
                : base(barCollection)
            {
            }

            /// <summary>
            /// Uses the same offset lookup, reading each bar's Low.
            /// </summary>
            public override double this[int index]
            {
                get
                {
                    int currentIndex = index + CurrentTimeSeriesLimiter;
                    try
                    {
                        return BarCollection[currentIndex].Low;
                    }
                    catch (Exception)
                    {
                        throw new NotEnoughDataException(index, "No such data in LowBarCollectionTimeSeries");
                    }
                }
            }

            public override BarPriceType BarPriceType
            {
                get
                {
                    return BarPriceType.Low;
                }
            }
        }

        //TimeSeries for Bars.OpenInterest
        protected class OpenInterestBarCollectionTimeSeries : BarCollectionTimeSeries
        {
            /// <summary>
            /// Derives from the plain time-series base, not the price-type one. It therefore has no
            /// BarPriceType and cannot be converted implicitly.
            /// </summary>
            public OpenInterestBarCollectionTimeSeries(BarCollection barCollection)
                : base(barCollection)
            {
            }

            /// <summary>
            /// Uses the same offset lookup, reading OpenInterest as a double.
            /// </summary>
            public override double this[int index]
            {
                get
                {
                    int currentIndex = index + CurrentTimeSeriesLimiter;
                    try
                    {
                        return BarCollection[currentIndex].OpenInterest;
                    }
                    catch (Exception)
                    {
                        throw new NotEnoughDataException(index, "No such data in OpenInterestBarCollectionTimeSeries");
                    }
                }
            }
        }

        //TimeSeries for Bars.Volume
        protected class VolumeBarCollectionTimeSeries : BarCollectionTimeSeries
        {
            /// <summary>
            /// Like the OpenInterest view, this has no BarPriceType. Volume is widened to double
            /// when read.
            /// </summary>
            public VolumeBarCollectionTimeSeries(BarCollection barCollection)
                : base(barCollection)
            {
            }

            public override double this[int index]
            {
                get
                {
                    int currentIndex = index + CurrentTimeSeriesLimiter;
                    try
                    {
                        return BarCollection[currentIndex].Volume;
                    }
                    catch (Exception)
                    {
                        throw new NotEnoughDataException(index, "No such data in VolumeBarCollectionTimeSeries");
                    }
                }
            }
        }

        #endregion

        #region DoubleSeries class declarations

        //DoubleSeries for Bars.Open
        protected class OpenBarCollectionDoubleSeries : BarPriceTypeBarCollectionDoubleSeries
        {
            /// <summary>
            /// Double-series counterpart of the Open view. It offsets by the series'
            /// CurrentValueLimiter instead of the time-series limiter.
            /// </summary>
            public OpenBarCollectionDoubleSeries(BarCollection underlyingBarCollection)
                : base(underlyingBarCollection)
            {
            }

            public override double this[int index]
            {
                get
                {
                    // For example, with CurrentValueLimiter 2, index 0 returns the Open of bar 2.
                    int currentIndex = index + CurrentValueLimiter;
                    try
                    {
                        return UnderlyingBarCollection[currentIndex].Open;
                    }
                    catch (Exception)
                    {
                        throw new NotEnoughDataException(index, "No such data in OpenBarCollectionDoubleSeries");
                    }
                }
                // Writing is rejected so the view can never diverge from the bars it reads.
                set
                {
                    throw new NotSupportedException("Can't modify Open bar data in DoubleSeries based on BarCollection");
                }
            }

            public override BarPriceType BarPriceType
            {
                get
                {
                    return BarPriceType.Open;
                }
            }
        }

        //DoubleSeries for Bars.Close
        protected class CloseBarCollectionDoubleSeries : BarPriceTypeBarCollectionDoubleSeries
        {
            public CloseBarCollectionDoubleSeries(BarCollection underlyingBarCollection)
                : base(underlyingBarCollection)
            {
            }

            public override double this[int index]
            {
                get
                {
                    // Here the offset is computed inside the try. The result is the same as in the
                    // sibling views, because integer addition cannot throw.
                    try
                    {
                        int currentIndex = index + CurrentValueLimiter;
                        return UnderlyingBarCollection[currentIndex].Close;
                    }
                    catch (Exception)
                    {
                        throw new NotEnoughDataException(index, "No such data in CloseBarCollectionDoubleSeries");
                    }
                }
                set
                {
                    throw new NotSupportedException("Can't modify Close bar data in DoubleSeries based on BarCollection");
                }
            }

            public override BarPriceType BarPriceType
            {
                get
                {
                    return BarPriceType.Close;
                }
            }
        }

        //DoubleSeries for Bars.High
        protected class HighBarCollectionDoubleSeries : BarPriceTypeBarCollectionDoubleSeries
        {
            public HighBarCollectionDoubleSeries(BarCollection underlyingBarCollection)
                : base(underlyingBarCollection)
            {
            }

            /// <summary>
            /// Uses the same offset lookup over High, and setting a value also throws.
            /// </summary>
            public override double this[int index]
            {
                get
                {
                    int currentIndex = index + CurrentValueLimiter;
                    try
                    {
                        return UnderlyingBarCollection[currentIndex].High;
                    }
                    catch (Exception)
                    {
                        throw new NotEnoughDataException(index, "No such data in HighBarCollectionDoubleSeries");
                    }
                }
                set
                {
                    throw new NotSupportedException("Can't modify High bar data in DoubleSeries based on BarCollection");
                }
            }

            public override BarPriceType BarPriceType
            {
                get
                {
                    return BarPriceType.High;
                }
            }
        }

        //DoubleSeries for Bars.Low
        protected class LowBarCollectionDoubleSeries : BarPriceTypeBarCollectionDoubleSeries
        {
            public LowBarCollectionDoubleSeries(BarCollection underlyingBarCollection)
                : base(underlyingBarCollection)
            {
            }

            /// <summary>
            /// Uses the same offset lookup over Low, and setting a value also throws.
            /// </summary>
            public override double this[int index]
            {
                get
                {
                    int currentIndex = index + CurrentValueLimiter;
                    try
                    {
                        return UnderlyingBarCollection[currentIndex].Low;
                    }
                    catch (Exception)
                    {
                        throw new NotEnoughDataException(index, "No such data in LowBarCollectionDoubleSeries");
                    }
                }
                set
                {
                    throw new NotSupportedException("Can't modify Low bar data in DoubleSeries based on BarCollection");
                }
            }

            public override BarPriceType BarPriceType
            {
                get
                {
                    return BarPriceType.Low;
                }
            }
        }

        //DoubleSeries for Bars.OpenInterest
        protected class OpenInterestBarCollectionDoubleSeries : BarCollectionDoubleSeries
        {
            /// <summary>
            /// Derives from the plain double-series base, so it carries no BarPriceType.
            /// </summary>
            public OpenInterestBarCollectionDoubleSeries(BarCollection underlyingBarCollection)
                : base(underlyingBarCollection)
            {
            }

            public override double this[int index]
            {
                get
                {
                    int currentIndex = index + CurrentValueLimiter;
                    try
                    {
                        return UnderlyingBarCollection[currentIndex].OpenInterest;
                    }
                    catch (Exception)
                    {
                        throw new NotEnoughDataException(index, "No such data in OpenInterestBarCollectionDoubleSeries");
                    }
                }
                set
                {
                    throw new NotSupportedException("Can't modify OpenInterest bar data in DoubleSeries based on BarCollection");
                }
            }
        }

        //DoubleSeries for Bars.Volume
        protected class VolumeBarCollectionDoubleSeries : BarCollectionDoubleSeries
        {
            public VolumeBarCollectionDoubleSeries(BarCollection underlyingBarCollection)
                : base(underlyingBarCollection)
            {
            }

            /// <summary>
            /// Volume double view. The same offset applies, and the setter throws.
            /// </summary>
            public override double this[int index]
            {
                get
                {
                    int currentIndex = index + CurrentValueLimiter;
                    try
                    {
                        return UnderlyingBarCollection[currentIndex].Volume;
                    }
                    catch (Exception)
                    {
                        throw new NotEnoughDataException(index, "No such data in VolumeBarCollectionDoubleSeries");
                    }
                }
                set
                {
                    throw new NotSupportedException("Can't modify Volume bar data in DoubleSeries based on BarCollection");
                }
            }
        }

        #endregion

        #region General declarations

        /// <summary>
        /// Compared with ordering operators in Add, Join and GetDataDescription, so the declared
        /// order of BarType members matters.
        /// </summary>
        protected BarType _bar_type;

        /// <summary>
        /// Subtracted from a bar's end time in milliseconds when UpdateLastBar computes X. It is
        /// also stored and loaded by Serialize.
        /// </summary>
        internal double MissingMilliseconds;

        /// <summary>
        /// Starts at negative infinity so the first bar's High always replaces it. An empty
        /// collection reports MaxY as negative infinity.
        /// </summary>
        private double _max_y = Double.NegativeInfinity;

        /// <summary>
        /// Starts at positive infinity so the first bar's Low always replaces it.
        /// </summary>
        private double _min_y = Double.PositiveInfinity;

        /// <summary>
        /// When true and an Instrument is set, Add drops bars outside the instrument's trading
        /// sessions. Merge and Join copy this flag onto the collections they build.
        /// </summary>
        internal bool UseMarketTradingSession = true;
        /// <summary>
        /// When true and an Instrument is set, Add and UpdateLastBar ask each bar to recompute its
        /// times from the instrument.
        /// </summary>
        internal bool UpdateBarTimes = true;
        /// <summary>
        /// Add silently drops any bar whose start or end falls outside this 1900–2200 window.
        /// </summary>
        private DateTime _date_time_min = new DateTime(1900, 1, 1);
        private DateTime _date_time_max = new DateTime(2200, 1, 1);
        /// <summary>
        /// Set together with _real_time by the constructor, Serialize and the IsRealTime setter.
        /// The LastBarIsRealTime setter can change it alone.
        /// </summary>
        private bool _last_bar_is_real_time = true;
        /// <summary>
        /// Read under lock(this) through the IBarCollectionModifier members further down.
        /// </summary>
        protected bool IsLastTickWrong;
        protected bool IsLastTickInTradingSesstion = true;

        private Instrument _instrument;

        private bool _real_time;

        /// <summary>
        /// Use this to limit the visible count of items left to right
        /// </summary>
        internal int Limiter;

        /// <summary>
        /// Makes Dispose(bool) run its cleanup at most once.
        /// </summary>
        private bool _disposed = false;

        /// <summary>
        /// Per-instance key under which LastBarChanged handlers are stored in EventHandlerSet.
        /// </summary>
        private object LastBarChangedKey = new object();

        #region TimeSeries Declarations

        /// <summary>
        /// One time-series view per bar field, all created in internal_construct and cleared by
        /// Dispose.
        /// </summary>
        private BarCollectionTimeSeries
            _open_time_series,
            _close_time_series,
            _high_time_series,
            _low_time_series,
            _open_interest_time_series,
            _volume_time_series;

        /// <summary>
        /// One double-series view per bar field, all created in internal_construct and cleared by
        /// Dispose.
        /// </summary>
        private BarCollectionDoubleSeries
            _open_series,
            _close_series,
            _high_series,
            _low_series,
            _open_interest_series,
            _volume_series;
        #endregion

        #region Constructors

        /// <summary>
        /// Every view receives this collection, so they read live data rather than a snapshot. It
        /// must run before any series property or the indexer is used.
        /// </summary>
        private void internal_construct()
        {
            _open_time_series = new OpenBarCollectionTimeSeries(this);
            _close_time_series = new CloseBarCollectionTimeSeries(this);
            _high_time_series = new HighBarCollectionTimeSeries(this);
            _low_time_series = new LowBarCollectionTimeSeries(this);
            _open_interest_time_series = new OpenInterestBarCollectionTimeSeries(this);
            _volume_time_series = new VolumeBarCollectionTimeSeries(this);

            _open_series = new OpenBarCollectionDoubleSeries(this);
            _close_series = new CloseBarCollectionDoubleSeries(this);
            _high_series = new HighBarCollectionDoubleSeries(this);
            _low_series = new LowBarCollectionDoubleSeries(this);
            _open_interest_series = new OpenInterestBarCollectionDoubleSeries(this);
            _volume_series = new VolumeBarCollectionDoubleSeries(this);

            // The indexer reads bars through this alias of the base list.
            InnerBarsList = base.InnerList;
        }

        protected BarCollection(Instrument instrument, BarType barType, bool realTime)
        {
            _bar_type = barType;
            // Both real-time flags start from the same argument.
            _last_bar_is_real_time = _real_time = realTime;
            this.Instrument = instrument;

            internal_construct();
        }

        /// <summary>
        /// Defaults realTime to true.
        /// </summary>
        protected BarCollection(Instrument instrument, BarType barType)
            : this(instrument, barType, true)
        {
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// SuppressFinalize runs before the cleanup. Dispose(true) clears references only; the bars
        /// stay in the list.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
            Dispose(true);
        }

        /// <summary>
        /// Locks on the instance, the same lock the IsLastTick* getters take. A second call finds
        /// _disposed set and does nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            lock (this)
            {
                if (!_disposed)
                {
                    // With no Instrument, later Add calls skip session filtering and time updates,
                    // and UpdateLastBar leaves X unchanged.
                    Instrument = null;

                    _open_time_series = null;
                    _close_time_series = null;
                    _high_time_series = null;
                    _low_time_series = null;
                    _open_interest_time_series = null;
                    _volume_time_series = null;

                    _open_series = null;
                    _close_series = null;
                    _high_series = null;
                    _low_series = null;
                    _open_interest_series = null;
                    _volume_series = null;

                    _disposed = true;
                }
            }
        }

        #endregion

        /// <summary>
        /// Copies through Add, so the date and session filters run again and each bar's BarNumber
        /// is overwritten with its new position. The Bar objects themselves are shared with the
        /// source, and realTime defaults to true.
        /// </summary>
        protected BarCollection(BarCollection value)
            : this(value.Instrument, value.BarType)
        {
            AddRange(value);
        }

        /// <summary>
        /// Bars go through Add one by one, so rejected bars are dropped and the rest are renumbered
        /// from the current Count.
        /// </summary>
        protected BarCollection(Instrument instrument, BarType barType, Bar[] value)
            : this(instrument, barType)
        {
            this.AddRange(value);
        }


        #endregion

        #region Properties

        /// <summary>
        /// Reads the inner list at the given index with no Limiter offset. Limiter therefore hides
        /// only the newest bars at the tail.
        /// </summary>
        public override Bar this[int index]
        {
            get
            {
                try
                {
                    return (Bar)InnerBarsList[index];
                } catch(Exception)
                {
                    // Out-of-range indices, and any other failure, surface as
                    // NotEnoughDataException with the requested index.
                    throw new NotEnoughDataException(index, "No such data in BarCollection");
                }
            }
            set
            {
                // Bars cannot be replaced by index; changes go through Add, UpdateLastBar or the
                // IBarModifier setters.
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Subclass hooks, reached only through the explicit IBarCollectionModifier implementations
        /// below.
        /// </summary>
        protected abstract void OnNewQuoteEvent(Quote quote);

        protected abstract void OnNewTradeEvent(Trade trade);

        protected abstract void OnLastBarChanged(Bar updatedBar);

        /// <summary>
        /// Start time and cumulative volume of the last source bar seen by VolumeSinceLastReport.
        /// </summary>
        private DateTime _last_source_start;
        private long _last_source_volume;

        /// <summary>
        /// The volume a source bar gained since it was last reported; a bar with a new start time
        /// counts whole. A forming bar is reported again with its growing total each time.
        /// </summary>
        protected long VolumeSinceLastReport(Bar sourceBar)
        {
            // For example: a bar starting at 10:00 with Volume 500 returns 500; the same bar
            // reported again with Volume 800 returns 300; a new bar starting at 10:01 with Volume
            // 200 returns 200.
            long size = sourceBar.Volume;
            if (sourceBar.UniversalStartTime == _last_source_start)
                size -= _last_source_volume;
            // The state is updated on every call, so each report is measured against the one just
            // before it.
            _last_source_start = sourceBar.UniversalStartTime;
            _last_source_volume = sourceBar.Volume;
            return size;
        }

        /// <summary>
        /// The stored last bar takes value's data, the recalculated times and X; BarNumber is set
        /// on value itself, and the Y range widens to value's prices.
        /// </summary>
        protected virtual void UpdateLastBar(Bar value)
        {
            //Updating the last bar data with new one retaining the initial BarNumber
            Bar lastBar = this[Count - 1];
            ((IBarModifier)lastBar).CopyDataFromBar(value);
            ((IBarModifier)value).BarNumber = Count;
            // Times and X are recomputed only when an Instrument is set.
            if (this.Instrument != null)
            {
                if (UpdateBarTimes)
                    ((IBarModifier)lastBar).UpdateTimes(Instrument);
                // X is the end time in whole milliseconds, less MissingMilliseconds, rounded up.
                // For example, 10,000,005 ticks is 1000.0005 ms; with MissingMilliseconds 0 that
                // gives X = 1001.
                lastBar.X = Math.Ceiling(lastBar.UniversalChartEndTime.Ticks / (double)TimeSpan.TicksPerMillisecond - MissingMilliseconds);
            }

            // The range only grows here, so a last bar that later falls back never narrows MaxY or
            // MinY.
            if (value.High > _max_y)
            {
                _max_y = value.High;
            }

            if (value.Low < _min_y)
            {
                _min_y = value.Low;
            }
        }

        /// <summary>
        /// Rejected bars return without an error, so callers cannot tell whether a bar was stored.
        /// Accepted bars get BarNumber equal to their position and widen the Y range.
        /// </summary>
        public override void Add(Bar value)
        {
            // A bar must lie entirely inside the date window on both start and end.
            if (value.StartTime < _date_time_min || value.StartTime > _date_time_max || value.EndTime < _date_time_min || value.EndTime > _date_time_max)
                return;

            // Session checks rely on BarType ordering. Types up to Intraday need the start instant
            // to lie inside a session; types between Intraday and Daily only need the calendar to
            // return sessions for that time; Daily and above skip the check.
            if (UseMarketTradingSession && this.Instrument != null)
                if (BarType <= BarType.Intraday)
                {
                    TradingSession ts = Instrument.Calendar.GetTradingSession(value.UniversalStartTime);
                    // A missing session is treated the same as being outside the session.
                    if (ts == null || !ts.IsInTradingSession(value.UniversalStartTime))
                        return;
                }
                else if (BarType < BarType.Daily)
                {
                    if (Instrument.Calendar.GetTradingSessions(value.UniversalStartTime) == null)
                        return;
                }

            ((IBarModifier)value).BarNumber = Count;

            // BarNumber is assigned before the times are recomputed and before the bar is stored,
            // so it equals the bar's index at the moment it is appended.
            if (this.Instrument != null && UpdateBarTimes)
                ((IBarModifier)value).UpdateTimes(Instrument);

            base.Add(value);

            if (value.High > _max_y)
            {
                _max_y = value.High;
            }

            if (value.Low < _min_y)
            {
                _min_y = value.Low;
            }
        }

        /// <summary>
        /// Add overwrites BarNumber with the current Count. The caller's number is put back
        /// afterwards, even if Add rejected the bar.
        /// </summary>
        internal void AddBarPreservingInitialBarNumber(Bar value)
        {
            int barNumber = ((IBarModifier)value).BarNumber;
            Add(value);
            ((IBarModifier)value).BarNumber = barNumber;
        }

        /// <summary>
        /// The same restore is applied around the base Insert, which this class does not override.
        /// </summary>
        internal void InsertBarPreservingInitialBarNumber(int index, Bar value)
        {
            int bar_number = ((IBarModifier)value).BarNumber;
            Insert(index, value);
            ((IBarModifier)value).BarNumber = bar_number;
        }

        /// <summary>
        /// Each element goes through Add, so filtering and renumbering apply. A null array throws
        /// on the Length read.
        /// </summary>
        public void AddRange(Bar[] value)
        {
            for (int i = 0; i < value.Length; i++)
            {
                this.Add(value[i]);
            }
        }

        /// <summary>
        /// Iterates over the source's visible Count, so bars hidden by its Limiter are not copied.
        /// </summary>
        public void AddRange(BarCollection value)
        {
            for (int i = 0; i < value.Count; i++)
            {
                this.Add(value[i]);
            }
        }

        public override void CopyTo(Bar[] array, int index)
        {
            base.CopyTo(array, index);
        }

        #region Get Methods

        /// <summary>
        /// Returns a typed wrapper over the base enumeration.
        /// </summary>
        public BarEnumerator GetEnumerator()
        {
            return new BarEnumerator(this);
        }

        /// <summary>
        /// Only the four price fields are mapped. Volume and OpenInterest requests fall to the
        /// default branch and throw.
        /// </summary>
        public DoubleSeries GetDoubleSeries(BarPriceType barPriceType)
        {
            switch (barPriceType)
            {
                case BarPriceType.Open:
                    return OpenSeries;
                case BarPriceType.High:
                    return HighSeries;
                case BarPriceType.Low:
                    return LowSeries;
                case BarPriceType.Close:
                    return CloseSeries;
                default:
                    throw new Exception("Wrong BarPriceType");
            }
        }

        /// <summary>
        /// Uses the same mapping as GetDoubleSeries, over the time-series views.
        /// </summary>
        public talmeZa.Analysis.TimeSeries.TimeSeries GetPriceTimeSeries(BarPriceType barPriceType)
        {
            switch (barPriceType)
            {
                case BarPriceType.Open:
                    return OpenTimeSeries;
                case BarPriceType.High:
                    return HighTimeSeries;
                case BarPriceType.Low:
                    return LowTimeSeries;
                case BarPriceType.Close:
                    return CloseTimeSeries;
                default:
                    throw new Exception("Wrong BarPriceType");
            }
        }
        #endregion

        #region ICustomSerializable implementation

        /// <summary>
        /// Fills the collection by running Serialize in load mode.
        /// </summary>
        public BarCollection(Serializer serializer)
        {
            Serialize(serializer);
        }

        /// <summary>
        /// Saving and loading share one method: each DataElement call writes the current value when
        /// saving and returns the stored value when loading, and that result is assigned back.
        /// </summary>
        public virtual void Serialize(Serializer serializer)
        {
            int barCount = Count;
            serializer.StartElement("BarCollection");
            // When loading, this replaces the current Count with the stored number of bars to
            // read.
            barCount = serializer.ElementAttribute("BarsCount", barCount);
            this._bar_type = (BarType)serializer.DataElement("BarType", this._bar_type, typeof(BarType));
            _max_y = serializer.DataElement("MaxY", _max_y);
            _min_y = serializer.DataElement("MinY", _min_y);
            MissingMilliseconds = serializer.DataElement("MissingMilliseconds", MissingMilliseconds);
            // A fixed -1 is written, and whatever is read back is ignored.
            serializer.DataElement("Capacity", -1);
            // Both real-time flags take the stored RealTime value.
            _last_bar_is_real_time = _real_time = serializer.DataElement("RealTime", _real_time);

            // .. and add all bars to the collection
            int i;
            for (i = 0; i < barCount; i++)
            {
                // Saving reads bars by index; loading passes each bar through Add, so the date and
                // session filters and renumbering apply on load too.
                if (serializer.Saving)
                {
                    serializer.DataElement<Bar>("Bar", this[i]);
                }
                else
                {
                    Add(serializer.DataElement("Bar", (melretix.Serialization.ICustomSerializable)null) as Bar);
                }
            }

            serializer.EndElement();
        }

        #endregion

        #region Public Properties from IBarCollectionModifier

        /// <summary>
        /// Each series property returns a view built in internal_construct; after Dispose they
        /// return null. The views are virtual so subclasses can substitute their own.
        /// </summary>
        public virtual BarCollectionTimeSeries OpenTimeSeries
        {
            get
            {
                return _open_time_series;
            }
        }

        public virtual BarCollectionTimeSeries CloseTimeSeries
        {
            get
            {
                return _close_time_series;
            }
        }

        public virtual BarCollectionTimeSeries HighTimeSeries
        {
            get
            {
                return _high_time_series;
            }
        }

        public virtual BarCollectionTimeSeries LowTimeSeries
        {
            get
            {
                return _low_time_series;
            }
        }

        public virtual BarCollectionTimeSeries OpenInterestTimeSeries
        {
            get
            {
                return _open_interest_time_series;
            }
        }

        public virtual BarCollectionTimeSeries VolumeTimeSeries
        {
            get
            {
                return _volume_time_series;
            }
        }

        public virtual BarCollectionDoubleSeries OpenSeries
        {
            get
            {
                return _open_series;
            }
        }

        public virtual BarCollectionDoubleSeries CloseSeries
        {
            get
            {
                return _close_series;
            }
        }

        public virtual BarCollectionDoubleSeries HighSeries
        {
            get
            {
                return _high_series;
            }
        }

        public virtual BarCollectionDoubleSeries LowSeries
        {
            get
            {
                return _low_series;
            }
        }

        public virtual BarCollectionDoubleSeries OpenInterestSeries
        {
            get
            {
                return _open_interest_series;
            }
        }

        public virtual BarCollectionDoubleSeries VolumeSeries
        {
            get
            {
                return _volume_series;
            }
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// The reference comparison skips assignment when the same instance is set again.
        /// </summary>
        public virtual Instrument Instrument
        {
            get
            {
                return _instrument;
            }
            set
            {
                if (value != _instrument)
                {
                    _instrument = value;
                }
            }
        }

        /// <summary>
        /// Write-only. Setting a positive value drops the oldest bars until Count fits; zero or a
        /// negative value changes nothing.
        /// </summary>
        public virtual int Capacity
        {
            set
            {
                truncate_to_capacity(value);
            }
        }

        /// <summary>
        /// Number of visible (Limited) items.
        /// </summary>
        public override int Count
        {
            // For example, with 100 stored bars and Limiter 30, Count is 70 and indices 0–69 are
            // visible.
            get
            {
                return base.Count - Limiter;
            }
        }

        /// <summary>
        /// The base class reports 1. GetDataDescription uses this number to label the interval.
        /// </summary>
        public virtual int IntervalMultiplier
        {
            get
            {
                return 1;
            }
        }

        public virtual bool LastBarIsRealTime
        {
            get
            {
                return _last_bar_is_real_time;
            }
        }

        public virtual bool RealTime
        {
            get
            {
                return _real_time;
            }
        }
        #endregion

        #region BarCollection Methods
        /// <summary>
        /// Returns one collection holding both inputs' bars, or null when both are null. A
        /// collection passed in may be extended, reused or disposed, and a collection stored in
        /// descending start order is first replaced by an ascending copy.
        /// </summary>
        public static BarCollection Merge(BarCollection bars1, BarCollection bars2)
        {
            if (bars1 != null)
                if (bars1.Count > 1)
                {
                    // A first bar that starts later than the last one signals descending order.
                    // The bars are added from last to first into a new collection from BarFactory,
                    // which then stands in for the input.
                    if (bars1[0].StartTime > bars1[bars1.Count - 1].StartTime)
                    {
                        BarCollection new_bars1 = BarFactory.CreateUnrestrictedBarCollection(bars1);
                        for (int i = bars1.Count - 1; i >= 0; i--)
                            new_bars1.Add(bars1[i]);

                        // The rebuilt copy keeps the input's session-filter setting. This matters
                        // for the Add calls made on it later.
                        new_bars1.UseMarketTradingSession = bars1.UseMarketTradingSession;
                        bars1 = new_bars1;
                    }
                }
            if (bars2 != null)
                if (bars2.Count > 1)
                {
                    if (bars2[0].StartTime > bars2[bars2.Count - 1].StartTime)
                    {
                        BarCollection new_bars2 = BarFactory.CreateUnrestrictedBarCollection(bars2);
                        for (int i = bars2.Count - 1; i >= 0; i--)
                            new_bars2.Add(bars2[i]);

                        new_bars2.UseMarketTradingSession = bars2.UseMarketTradingSession;
                        bars2 = new_bars2;
                    }
                }
            if (bars1 == null && bars2 == null)
                return null;
            // If one side is null or empty, the other side is returned untouched.
            if (bars1 == null || bars1.Count == 0)
                return bars2;
            if (bars2 == null || bars2.Count == 0)
                return bars1;

            // When bars2 starts at or after the end of bars1, bars2 is appended to bars1 and bars1
            // is returned. The disposed collection is bars2, or its rebuilt copy.
            if (bars2[0].StartTime >= bars1[bars1.Count - 1].EndTime)
            {
                bars1.AddRange(bars2);
                bars2.Dispose();
                return bars1;
            }

            // This is the mirror case: bars1 lies wholly after bars2, so it is appended to bars2.
            if (bars1[0].StartTime >= bars2[bars2.Count - 1].EndTime)
            {
                bars2.AddRange(bars1);
                bars1.Dispose();
                return bars2;
            }

            // Overlap where bars1 starts no later and ends no later than bars2. Bars of bars2 that
            // start before bars1's last end are skipped. For example, bars1 runs 10:00–10:05 in
            // 1-minute bars and bars2 runs 10:03–10:10: i stops at the 10:05 bar, the 10:04 bar
            // refreshes bars1's last bar, and bars2 from 10:05 onward is appended.
            if (bars1[0].StartTime <= bars2[0].StartTime && bars1 [bars1.Count - 1].EndTime <= bars2[bars2.Count - 1].EndTime)
            {
                int i = 0;
                DateTime first_overlaped_bar = bars1[bars1.Count - 1].EndTime;
                // This empty-body loop only advances i to the first bar of bars2 that starts at or
                // after bars1's last end.
                for (; i < bars2.Count && bars2[i].StartTime < first_overlaped_bar; i++) ;

                // If bars interval is the same we capture last tick from bars2 if it is not closed
                if (i > 0 && bars1[bars1.Count - 1].StartTime == bars2[i - 1].StartTime)
                {
                    ((IBarModifier)bars1[bars1.Count - 1]).Open = bars2[i - 1].Open;
                    ((IBarModifier)bars1[bars1.Count - 1]).High = bars2[i - 1].High;
                    ((IBarModifier)bars1[bars1.Count - 1]).Low = bars2[i - 1].Low;
                    ((IBarModifier)bars1[bars1.Count - 1]).Close = bars2[i - 1].Close;
                    ((IBarModifier)bars1[bars1.Count - 1]).Volume = bars2[i - 1].Volume;
                    ((IBarModifier)bars1[bars1.Count - 1]).SetLastTickTime(bars2[i - 1].UniversalEndTime, bars1.Instrument);
                }
                // Appended bars pass through Add, so they are filtered and renumbered inside
                // bars1.
                for (; i < bars2.Count; i++)
                {
                    bars1.Add(bars2[i]);
                }
                // The ranges are combined with bars2's full range, which includes the skipped
                // overlapping bars.
                if (bars2._max_y > bars1._max_y)
                    bars1._max_y = bars2._max_y;
                if (bars2._min_y < bars1._min_y)
                    bars1._min_y = bars2._min_y;
                bars2.Dispose();
                return bars1;
            }

            // This is the mirror overlap case, with the roles of bars1 and bars2 swapped.
            if (bars2[0].StartTime <= bars1[0].StartTime && bars2[bars2.Count - 1].EndTime <= bars1[bars1.Count - 1].EndTime)
            {
                int i = 0;
                DateTime first_overlaped_bar = bars2[bars2.Count - 1].EndTime;
                for (; i < bars1.Count && bars1[i].StartTime < first_overlaped_bar; i++) ;

                // If bars interval is the same we capture last tick from bars1 if it is not closed
                if (i > 0 && bars2[bars2.Count - 1].StartTime == bars1[i - 1].StartTime)
                {
                    ((IBarModifier)bars2[bars2.Count - 1]).Open = bars1[i - 1].Open;
                    ((IBarModifier)bars2[bars2.Count - 1]).High = bars1[i - 1].High;
                    ((IBarModifier)bars2[bars2.Count - 1]).Low = bars1[i - 1].Low;
                    ((IBarModifier)bars2[bars2.Count - 1]).Close = bars1[i - 1].Close;
                    ((IBarModifier)bars2[bars2.Count - 1]).Volume = bars1[i - 1].Volume;
                    ((IBarModifier)bars2[bars2.Count - 1]).SetLastTickTime(bars1[i - 1].UniversalEndTime, bars2.Instrument);
                }
                for (; i < bars1.Count; i++)
                {
                    bars2.Add(bars1[i]);
                }
                if (bars1._max_y > bars2._max_y)
                    bars2._max_y = bars1._max_y;
                if (bars1._min_y < bars2._min_y)
                    bars2._min_y = bars1._min_y;
                bars1.Dispose();
                return bars2;
            }
            // Otherwise return bigger barcollection
            if (bars1.Count >= bars2.Count)
            {
                // In any other overlap nothing is combined: the larger collection wins, ties go to
                // bars1, and the other is disposed.
                bars2.Dispose();
                return bars1;
            }

            bars1.Dispose();
            return bars2;
        }

        #endregion

        #region IBarCollectionModifier implementation

        /// <summary>
        /// These explicit members forward to the abstract hooks, so only holders of the interface
        /// can push data in.
        /// </summary>
        void IBarCollectionModifier.OnNewQuote(Quote quote)
        {
            OnNewQuoteEvent(quote);
        }

        void IBarCollectionModifier.OnNewTrade(Trade trade)
        {
            OnNewTradeEvent(trade);
        }

        void IBarCollectionModifier.OnLastBarChanged(Bar updatedBar)
        {
            OnLastBarChanged(updatedBar);
        }

        /// <summary>
        /// Trims from the newest end until a bar inside the range is found, then trims from the
        /// oldest end the same way. If no bar matches, the collection ends up empty.
        /// </summary>
        void IBarCollectionModifier.RemoveOutOfRangeBars(InstrumentDataRange currentInstrumentDataRange)
        {
            if (Count > 0)
            {
                for (int i = Count - 1; i >= 0; i--)
                {
                    // The second argument is 0 on the tail pass and the current Count on the head
                    // pass.
                    if (currentInstrumentDataRange.Contains(this[i], 0))
                        break;
                    RemoveAt(i);
                }
                while (Count > 0)
                {
                    if (currentInstrumentDataRange.Contains(this[0], Count))
                        break;
                    RemoveAt(0);
                }
            }
        }

        /// <summary>
        /// Locks the instance so the flag is read under the same lock Dispose takes.
        /// </summary>
        bool IBarCollectionModifier.IsLastTickInTradingSesstion
        {
            get
            {
                lock (this)
                {
                    return IsLastTickInTradingSesstion;
                }
            }
        }

        bool IBarCollectionModifier.IsLastTickWrong
        {
            get
            {
                lock (this)
                {
                    return IsLastTickWrong;
                }
            }
        }

        #endregion

        #region Event Handlers and Fire Methods

        /// <summary>
        /// Always passes this collection as the sender, whatever sender arrives.
        /// </summary>
        protected override void OnCollectionChanged(object sender, CollectionChangeEventArgs e)
        {
            base.OnCollectionChanged(this, e);
        }

        /// <summary>
        /// Invokes the handlers registered under this instance's key.
        /// </summary>
        protected virtual void OnLastBarChanged(object sender, EventArgs e)
        {
            EventHandlerSet.Fire(LastBarChangedKey, this, e);
        }

        #endregion
        #endregion
        #region Private Methods

        /// <summary>
        /// For example, with Count 120 and capacity 100, index 0 is removed 20 times and the 100
        /// newest visible bars remain.
        /// </summary>
        private void truncate_to_capacity(int capacity)
        {
            if (capacity > 0)
            {
                while (Count > capacity)
                {
                    this.RemoveAt(0);
                }
            }
        }
        #endregion
        #region Public Events
        #region Public Events - BarChanged
        /// <summary>
        /// Handlers are kept in EventHandlerSet under LastBarChangedKey rather than in a delegate
        /// field.
        /// </summary>
        public event EventHandler LastBarChanged
        {
            add
            {
                EventHandlerSet.AddHandler(LastBarChangedKey, value);
            }
            remove
            {
                EventHandlerSet.RemoveHandler(LastBarChangedKey, value);
            }
        }
        #endregion
        #endregion






        #region Implementation of IDataSeries

        /// <summary>
        /// Both X bounds stay NaN until internal code assigns them; nothing in this class computes
        /// them.
        /// </summary>
        private double _MaxX = Double.NaN;
        internal virtual double MaxX
        {
            get
            {
                return _MaxX;
            }
            set
            {
                _MaxX = value;
            }
        }

        private double _MinX = double.NaN;
        internal virtual double MinX
        {
            get
            {
                return _MinX;
            }
            set
            {
                _MinX = value;
            }
        }

        #region IDataSeries methods

        /// <summary>
        /// The chart interface sees only the visible bars. Each point is the bar's X against its
        /// Close.
        /// </summary>
        int IDataSeries.Count
        {
            get
            {
                return Count;
            }
        }

        double IDataSeries.GetX(int index)
        {
            return this[index].X;
        }

        double IDataSeries.GetY(int index)
        {
            return this[index].Close;
        }

        #endregion

        #region IDataSeries properties

        double IDataSeries.MaxX
        {
            get
            {
                return MaxX;
            }
        }

        double IDataSeries.MinX
        {
            get
            {
                return MinX;
            }
        }

        /// <summary>
        /// These are the running extremes kept by Add, UpdateLastBar and Merge.
        /// </summary>
        double IDataSeries.MaxY
        {
            get
            {
                return _max_y;
            }
        }

        double IDataSeries.MinY
        {
            get
            {
                return _min_y;
            }
        }

        #endregion

        #endregion

        #region Implementation of ICloneable

        /// <summary>
        /// Returns the base class's clone cast to BarCollection.
        /// </summary>
        public override object Clone()
        {
            BarCollection UserCollectionOfEntities = (BarCollection)base.Clone();
            return UserCollectionOfEntities;
        }
        #endregion

        #region APIs primerily for IASustainableBarCollection but also wider

        /// <summary>
        /// Presents any TimeSeries as a read-only DoubleSeries. It adds its own CurrentValueLimiter
        /// to each index before reading.
        /// </summary>
        protected class DoubleSeriesTimeSeriesAdapter : DoubleSeries
        {
            TimeSeries _underlying_time_series;

            public DoubleSeriesTimeSeriesAdapter(TimeSeries underlyingTimeSeries)
            {
                _underlying_time_series = underlyingTimeSeries;
            }

            protected override void AddNewValue()
            {
                throw new NotSupportedException("Can't add values to DoubleSeries, based on a BarCollection");
            }

            public override double this[int index]
            {
                get
                {
                    // For example, with CurrentValueLimiter 4, index 0 reads the time series'
                    // index 4. That series may apply its own limiter on top.
                    return _underlying_time_series[index + CurrentValueLimiter];
                }
                set
                {
                    throw new NotSupportedException("Can't add values in DoubleSeries, based on a BarCollection");
                }
            }

            public override int Count
            {
                get
                {
                    // RealCount is the wrapped series' Count; Count subtracts this adapter's
                    // limiter from it.
                    return _underlying_time_series.Count - CurrentValueLimiter;
                }
            }

            public override int RealCount
            {
                get
                {
                    return _underlying_time_series.Count;
                }
            }
        }
        #endregion

        #region ISeriesLimiter implementation

        /// <summary>
        /// Getting or setting this changes the Limiter field, and so the collection's Count.
        /// </summary>
        int ISeriesLimiter.CurrentLimiter
        {
            get
            {
                return Limiter;
            }
            set
            {
                // Accepts 0 through RealCount inclusive. RealCount equal to the limiter hides
                // every bar.
                if (value < 0 || value > RealCount)
                    throw new ArgumentOutOfRangeException("CurrentLimiter", value, "CurrentLimiter must be positive and less then values count + 1.");
                else
                    Limiter = value;
            }
        }
        #endregion

        #region Base TimeSeries classes implementation

        /// <summary>
        /// Base for the field views. Counts and lookups go through the collection, so new bars
        /// appear in the views immediately.
        /// </summary>
        public abstract class BarCollectionTimeSeries : TimeSeries
        {
            protected BarCollection BarCollection;

            public BarCollectionTimeSeries(BarCollection barCollection)
            {
                this.BarCollection = barCollection;
                // No time or number sequence is stored; times come from the bars through
                // GetValueTime.
                this.TimeSequence = null;
                this.NumberSequence = null;
            }

            /// <summary>
            /// Re-raises a collection change as this series' own change, with the series as the
            /// sender.
            /// </summary>
            protected void BarCollectionChanged(object sender, CollectionChangeEventArgs e)
            {
                OnCollectionChanged(this, e);
            }

            /// <summary>
            /// Reports a last-bar update as a last-value update of the series.
            /// </summary>
            protected void LastBarChanged(object sender, EventArgs e)
            {
                OnLastValueUpdated(this, e);
            }

            /// <summary>
            /// Uses the same limiter shift as the value indexers, so a value and its time always
            /// come from the same bar.
            /// </summary>
            public override DateTime GetValueTime(int index)
            {
                int currentIndex = index + CurrentTimeSeriesLimiter;
                try
                {
                    return BarCollection[currentIndex].Time;
                }
                catch (Exception)
                {
                    throw new NotEnoughDataException(index, "No such data in BarCollectionTimeSeries");
                }
            }

            /// <summary>
            /// Clearing would have to remove bars, so it is refused.
            /// </summary>
            protected override void Clear()
            {
                throw new NotSupportedException("Can't clear TimeSeries based on BarCollection");
            }

            /// <summary>
            /// Stacks two limits. For example, with 100 stored bars, collection Limiter 10 and
            /// series limiter 5, Count is 85 and index 0 is bar 5.
            /// </summary>
            public override int Count
            {
                get
                {
                    return BarCollection.Count - CurrentTimeSeriesLimiter;
                }
            }

            /// <summary>
            /// This is the collection's visible Count, which already excludes bars hidden by its
            /// Limiter.
            /// </summary>
            public override int RealCount
            {
                get
                {
                    return BarCollection.Count;
                }
            }
        }

        /// <summary>
        /// Adds a BarPriceType tag to the Open, High, Low and Close views.
        /// </summary>
        protected abstract class BarPriceTypeBarCollectionTimeSeries : BarCollectionTimeSeries
        {
            public BarPriceTypeBarCollectionTimeSeries(BarCollection barCollection)
                : base(barCollection)
            {
            }

            public abstract BarPriceType BarPriceType
            {
                get;
            }

            /// <summary>
            /// Allows a price view to be passed where a BarPriceType is expected.
            /// </summary>
            public static implicit operator BarPriceType(BarPriceTypeBarCollectionTimeSeries barCollectionTimeSeries)
            {
                return barCollectionTimeSeries.BarPriceType;
            }
        }

        /// <summary>
        /// Base for the double views. Every member that would add, remove, clear or clone values
        /// throws.
        /// </summary>
        public abstract class BarCollectionDoubleSeries : DoubleSeries
        {
            protected BarCollection UnderlyingBarCollection;

            public BarCollectionDoubleSeries(BarCollection underlyingBarCollection)
            {
                UnderlyingBarCollection = underlyingBarCollection;
            }

            protected override void AddNewValue()
            {
                throw new NotSupportedException("Can't add value to DoubleSeries based on BarCollection");
            }

            protected override void Clear()
            {
                throw new NotSupportedException("Can't clear DoubleSeries based on BarCollection");
            }

            public override object Clone()
            {
                throw new NotSupportedException("Can't clone DoubleSeries based on BarCollection");
            }

            protected override void RemoveAt(int index)
            {
                throw new NotSupportedException("Can't remove value from DoubleSeries based on BarCollection");
            }

            /// <summary>
            /// Like the time-series views, this subtracts the series' own limiter from the
            /// collection's visible Count.
            /// </summary>
            public override int Count
            {
                get
                {
                    return UnderlyingBarCollection.Count - CurrentValueLimiter;
                }
            }

            public override int RealCount
            {
                get
                {
                    return UnderlyingBarCollection.Count;
                }
            }

            /// <summary>
            /// Passes straight to SetRealBarValue from DoubleSeries.
            /// </summary>
            public override void SetRealBar(int realBar)
            {
                SetRealBarValue(realBar);
            }

            // NOT SUPPORTED METHODS

            public override ReadOnlyCollection<double> AsReadOnly()
            {
                throw new NotSupportedException();
            }

            public override int BinarySearch(double item)
            {
                throw new NotSupportedException();
            }

            public override int BinarySearch(double item, IComparer<double> comparer)
            {
                throw new NotSupportedException();
            }

            public override int BinarySearch(int index, int count, double item, IComparer<double> comparer)
            {
                throw new NotSupportedException();
            }

            public override List<TOutput> ConvertAll<TOutput>(Converter<double, TOutput> converter)
            {
                throw new NotSupportedException();
            }

            public override void CopyTo(double[] array)
            {
                throw new NotSupportedException();
            }

            public override void CopyTo(int index, double[] array, int arrayIndex, int count)
            {
                throw new NotSupportedException();
            }

            public override int FindIndex(int startIndex, int count, Predicate<double> match)
            {
                throw new NotSupportedException();
            }

            public override double FindLast(Predicate<double> match)
            {
                throw new NotSupportedException();
            }

            public override int FindLastIndex(int startIndex, int count, Predicate<double> match)
            {
                throw new NotSupportedException();
            }

            public override List<double> GetRange(int index, int count)
            {
                throw new NotSupportedException();
            }

            public override int IndexOf(double item, int index, int count)
            {
                throw new NotSupportedException();
            }

            public override int LastIndexOf(double item, int index, int count)
            {
                throw new NotSupportedException();
            }

            public override bool TrueForAll(Predicate<double> match)
            {
                throw new NotSupportedException();
            }

            /// <summary>
            /// This is not an override, so it is chosen only when a call supplies the barsBack
            /// argument.
            /// </summary>
            public bool Exists(Predicate<double> match, int barsBack)
            {
                throw new NotSupportedException();
            }

            public override double Find(Predicate<double> match)
            {
                throw new NotSupportedException();
            }

            public override List<double> FindAll(Predicate<double> match)
            {
                throw new NotSupportedException();
            }

            /// <summary>
            /// Visits every visible value, oldest last.
            /// </summary>
            public override void ForEach(Action<double> action)
            {
                ForEach(action, Count);
            }

            /// <summary>
            /// Walks from index barsBack - 1 down to 0. For example, barsBack 3 visits indices 2, 1
            /// and 0 in that order.
            /// </summary>
            public void ForEach(Action<double> action, int barsBack)
            {
                for (int i = barsBack - 1; i >= 0; i--)
                {
                    action(this[i]);
                }
            }
        }

        /// <summary>
        /// Adds a BarPriceType tag to the Open, High, Low and Close double views.
        /// </summary>
        protected abstract class BarPriceTypeBarCollectionDoubleSeries : BarCollectionDoubleSeries
        {
            public BarPriceTypeBarCollectionDoubleSeries(BarCollection underlyingBarCollection) : base(underlyingBarCollection)
            {
            }

            public abstract BarPriceType BarPriceType
            {
                get;
            }

            public static implicit operator BarPriceType(BarPriceTypeBarCollectionDoubleSeries barCollectionDoubleSeries)
            {
                return barCollectionDoubleSeries.BarPriceType;
            }
        }
        #endregion

        /// <summary>
        /// Binary search over UniversalChartEndTime ticks; it assumes the bars are in ascending
        /// end-time order. It returns -1 when there are no bars or no result. For an inexact search
        /// it returns the index of the bar ending just before the target.
        /// </summary>
        protected int FindBarByEndTime(DateTime barUniversalEndTime, bool findExactBar)
        {
            int retValue = -1;
            int barsCount = Count;
            if (barsCount == 0)
                return -1;

            int firstBarIndex = 0;
            int lastBarIndex = barsCount - 1;

            // The argument's own ticks are compared directly with each bar's chart end ticks.
            long barUniversalChartEndTicks = barUniversalEndTime.Ticks;

            // Can't find EndTime that is less then first EndTime
            if (barUniversalChartEndTicks > this[firstBarIndex].UniversalChartEndTime.Ticks)
            {
                // Can't find EndTime that is grearter then last EndTime
                if (barUniversalChartEndTicks < this[lastBarIndex].UniversalChartEndTime.Ticks)
                {
                    // Narrows until the two bounds are adjacent; an exact hit collapses them. For
                    // example, with end ticks 10, 20, 30, 40 and target 25, the bounds move 0–3,
                    // then 1–3, then 1–2, and index 1 is returned.
                    while (lastBarIndex - firstBarIndex > 1)
                    {
                        int checkBarIndex = (lastBarIndex + firstBarIndex) / 2;
                        double checkBarEndTime = this[checkBarIndex].UniversalChartEndTime.Ticks;

                        if (checkBarEndTime < barUniversalChartEndTicks)
                        {
                            firstBarIndex = checkBarIndex;
                        }
                        else if (checkBarEndTime > barUniversalChartEndTicks)
                        {
                            lastBarIndex = checkBarIndex;
                        }
                        else
                        {
                            // We've found an exact bar
                            firstBarIndex = lastBarIndex = checkBarIndex;
                        }
                    }
                    // An exact search succeeds only if the lower bound's end equals the target.
                    if (findExactBar)
                    {
                        if (this[firstBarIndex].UniversalChartEndTime.Ticks == barUniversalChartEndTicks)
                            retValue = firstBarIndex;
                    }
                    else
                    {
                        retValue = firstBarIndex;
                    }
                    return retValue;
                }
            }

            // Reached when the target is at or outside the first or last end time. Matching the
            // first bar returns 0. An exact search also accepts an equal last bar, and an inexact
            // search maps anything at or past the last bar to the last index. Anything below the
            // first bar returns -1.
            if (barUniversalChartEndTicks == this[firstBarIndex].UniversalChartEndTime.Ticks)
            {
                retValue = firstBarIndex;
            }
            else if (findExactBar)
            {
                if (barUniversalChartEndTicks == this[lastBarIndex].UniversalChartEndTime.Ticks)
                {
                    retValue = lastBarIndex;
                }
            }
            else if (barUniversalChartEndTicks >= this[lastBarIndex].UniversalChartEndTime.Ticks)
            {
                retValue = lastBarIndex;
            }
            return retValue;
        }

        int IBarCollectionModifier.FindBarByEndTime(DateTime barUniversalEndTime, bool findExactBar)
        {
            return FindBarByEndTime(barUniversalEndTime, findExactBar);
        }


        /// <summary>
        /// Works like FindBarByEndTime over X. An inexact search picks the nearer of the two
        /// bracketing bars.
        /// </summary>
        protected int FindBarByX(double barX, bool findExactBar)
        {
            int retValue = -1;
            int barsCount = Count;
            if (barsCount == 0)
                return -1;

            int firstBarIndex = 0;
            int lastBarIndex = barsCount - 1;

            // Can't find X that is less then first X
            if (barX > this[firstBarIndex].X)
            {
                // Can't find X that is grearter then last X
                if (barX < this[lastBarIndex].X)
                {
                    while (lastBarIndex - firstBarIndex > 1)
                    {
                        int checkBarIndex = (lastBarIndex + firstBarIndex) / 2;
                        double checkBarX = this[checkBarIndex].X;

                        if (checkBarX < barX)
                        {
                            firstBarIndex = checkBarIndex;
                        }
                        else if (checkBarX > barX)
                        {
                            lastBarIndex = checkBarIndex;
                        }
                        else
                        {
                            // We've found an exact bar
                            firstBarIndex = lastBarIndex = checkBarIndex;
                        }
                    }
                    // Both bounds are checked, because either may hold the exact X after the loop.
                    if (findExactBar)
                    {
                        if (this[firstBarIndex].X == barX)
                            retValue = firstBarIndex;
                        else if (this[lastBarIndex].X == barX)
                            retValue = lastBarIndex;
                    }
                    else
                    {
                        // Ties go to the upper bar. For example, with X values 100, 200, 300 and
                        // target 250, both distances are 50, so index 2 is returned; with target
                        // 240, index 1 is returned.
                        retValue = System.Math.Abs(this[firstBarIndex].X - barX) < System.Math.Abs(this[lastBarIndex].X - barX) ? firstBarIndex : lastBarIndex;
                    }
                    return retValue;
                }
            }

            // For targets at or outside the ends: below the first X gives -1, and an inexact
            // search past the last X gives the last index.
            if (barX == this[firstBarIndex].X)
            {
                retValue = firstBarIndex;
            }
            else if (findExactBar)
            {
                if (barX == this[lastBarIndex].X)
                {
                    retValue = lastBarIndex;
                }
            }
            else if (barX >= this[lastBarIndex].X)
            {
                retValue = lastBarIndex;
            }
            return retValue;
        }

        int IBarCollectionModifier.FindBarByX(double barX, bool findExactBar)
        {
            return FindBarByX(barX, findExactBar);
        }

        /// <summary>
        /// Takes FindBarByX's inexact result and moves one step right if the next bar's X is
        /// strictly closer. A result of -1 is returned unchanged.
        /// </summary>
        int IBarCollectionModifier.FindVisuallyClosestBarByX(double barX)
        {
            int foundIndex = FindBarByX(barX, false);
            if (foundIndex >= 0 && foundIndex < Count - 1)
                if (System.Math.Abs(this[foundIndex].X - barX) > Math.Abs(this[foundIndex + 1].X - barX))
                    foundIndex++;
            return foundIndex;
        }

        /// <summary>
        /// Typed enumerator that forwards every call to the base collection's non-generic
        /// enumerator.
        /// </summary>
        public class BarEnumerator : IEnumerator
        {
            private IEnumerator baseEnumerator;
            private IEnumerable temp;

            public BarEnumerator(BarCollection mappings)
            {
                // Casting to IEnumerable goes through the interface implementation, not through
                // this class's public GetEnumerator, so no new BarEnumerator is built recursively.
                temp = (IEnumerable)(mappings);
                this.baseEnumerator = temp.GetEnumerator();
            }

            public Bar Current
            {
                get
                {
                    return (Bar)(baseEnumerator.Current);
                }
            }

            object IEnumerator.Current
            {
                get
                {
                    return baseEnumerator.Current;
                }
            }

            public bool MoveNext()
            {
                return baseEnumerator.MoveNext();
            }

            bool IEnumerator.MoveNext()
            {
                return baseEnumerator.MoveNext();
            }

            public void Reset()
            {
                baseEnumerator.Reset();
            }

            void IEnumerator.Reset()
            {
                baseEnumerator.Reset();
            }
        }
        #region Better name for the _bar_type

        public BarType BarType
        {
            get
            {
                return _bar_type;
            }
        }
        #endregion

        #region The underlying collection stuff

        /// <summary>
        /// Number of stored bars before the Limiter is subtracted. The limiter setter checks
        /// against this value.
        /// </summary>
        public virtual int RealCount
        {
            get
            {
                return base.Count;
            }
        }

        #endregion

        #region Public JoinBars - This is "virtual" and it also may be a "factory method" - JoinFactor can be basically ANY number

        /// <summary>
        /// Folds bar2 into bar1 in place. Close, OpenInterest and the last tick time follow bar2,
        /// High and Low widen, and Volume is summed.
        /// </summary>
        protected void JoinBars(ref Bar bar1, Bar bar2)
        {
            ((IBarModifier)bar1).SetLastTickTime(bar2.UniversalEndTime, Instrument);
            ((IBarModifier)bar1).Close = bar2.Close;
            if (bar2.High > bar1.High)
                ((IBarModifier)bar1).High = bar2.High;
            if (bar2.Low < bar1.Low)
                ((IBarModifier)bar1).Low = bar2.Low;
            ((IBarModifier)bar1).Volume += bar2.Volume;
            ((IBarModifier)bar1).OpenInterest = bar2.OpenInterest;
        }

        /// <summary>
        /// In this class, the factor-based join returns null, matching CanJoin's false; subclasses
        /// may override both.
        /// </summary>
        public virtual BarCollection Join(int joinFactor)
        {
            return null;
        }

        /// <summary>
        /// Builds a new collection of daily, weekly or monthly bars from the visible bars. The
        /// source collection is left unchanged.
        /// </summary>
        public virtual BarCollection Join(BarType resultingBarType)
        {
            // Resulting types below Daily are refused, as is any type not coarser than the current
            // one.
            if (resultingBarType < BarType.Daily)
                throw new NotSupportedException("BarCollection.Join() supports only creating of daily bars and higher!!!");

            if (BarType >= resultingBarType)
                throw new NotSupportedException("BarCollection.Join() wrong resultBarType!!!");

            // The result uses multiplier 1 and this collection's real-time flag.
            BarCollection bc = BarFactory.CreateUnrestrictedBarCollection(Instrument, resultingBarType, 1, this.RealTime);

            if (Count > 0)
            {
                Bar b1 = null;
                Bar b2 = null;

                bool star_new_bar = true;

                for (int i = 0; i < Count; i++)
                {
                    b1 = this[i];

                    // The result's Add can reject a bar; while the result is still empty, each
                    // source bar tries to start the first joined bar.
                    if (bc.Count == 0)
                    {
                        star_new_bar = true;
                    }

                    // Each new joined bar copies the source bar's prices and volume, and takes the
                    // result's current Count as its number.
                    if (star_new_bar)
                        bc.Add(BarFactory.CreateBar(
                            Instrument,
                            resultingBarType,
                            1, // Join multiplier is always equal to 1
                            b1.UniversalStartTime,
                            b1.UniversalEndTime,
                            b1.Open,
                            b1.High,
                            b1.Low,
                            b1.Close,
                            b1.OpenInterest,
                            b1.Volume,
                            bc.Count));
                    else
                    {
                        // Extends the current joined bar: High and Low widen, Close, OpenInterest and
                        // the last tick time follow the latest source bar, and Volume is summed.
                        b2 = bc[bc.Count - 1];
                        if (b1.High > b2.High) ((IBarModifier)b2).High = b1.High;
                        if (b1.Low < b2.Low) ((IBarModifier)b2).Low = b1.Low;
                        ((IBarModifier)b2).Close = b1.Close;
                        ((IBarModifier)b2).Volume += b1.Volume;
                        ((IBarModifier)b2).OpenInterest = b1.OpenInterest;
                        ((IBarModifier)b2).SetLastTickTime(b1.UniversalEndTime, Instrument);
                    }

                    // Should we star new bar on next cycle iteration
                    if (i < Count - 1)
                    {
                        // Decides whether the next source bar starts a new period by comparing it
                        // with the current one. For example, with hourly bars on days 5, 5 and 6,
                        // the second comparison is true and two daily bars result. Any other
                        // resulting type leaves the flag false after the first bar, so every later
                        // bar extends that one.
                        switch (resultingBarType)
                        {
                            case BarType.Daily:
                                // Only the day-of-month numbers are compared; month and year are
                                // not.
                                star_new_bar = !(b1.Time.Day == this[i + 1].Time.Day);
                                break;
                            case BarType.Weekly:
                                // Weeks come from the culture calendar and rules captured when
                                // this collection was constructed.
                                star_new_bar = !(_calendar.GetWeekOfYear(b1.Time, _calendar_week_rule, _calendar_first_day_of_week) == _calendar.GetWeekOfYear(this[i + 1].Time, _calendar_week_rule, _calendar_first_day_of_week));
                                break;
                            case BarType.Monthly:
                                // Only the month numbers are compared; the year is not.
                                star_new_bar = !(b1.Time.Month == this[i + 1].Time.Month);
                                break;
                        }
                    }

                }
            }
            // The result inherits the session-filter setting only after it has been filled, so the
            // bars above were added under the result's default setting.
            bc.UseMarketTradingSession = UseMarketTradingSession;

            return bc;
        }

        public virtual bool CanJoin(int joinFactor)
        {
            return false;
        }

        #endregion

        #region Process out-of-land situations like market trading sessions time switches

        /// <summary>
        /// Alias of the base list, set in internal_construct and read by the indexer.
        /// </summary>
        internal List<Bar> InnerBarsList;

        #endregion

        /// <summary>
        /// Returns an empty string when no Instrument is set.
        /// </summary>
        public override string ToString()
        {
            if (Instrument != null)
                return GetDataDescription(Instrument, BarType, IntervalMultiplier);
            else
                return "";
        }

        /// <summary>
        /// Example: an instrument with SymbolName "ABC" and Intraday bars with multiplier 5 gives
        /// "ABC - 5 min". Any type above Intraday uses the enum name, for example "ABC - Daily".
        /// </summary>
        public static string GetDataDescription(Instrument instrument, BarType barType, int intervalMultiplier)
        {
            string part2;
            // The first test depends on BarType order: everything above Intraday is labelled by
            // its name before any exact match is tried.
            if (barType > BarType.Intraday)
                part2 = barType.ToString();
            else if (barType == BarType.Intraday)
                part2 = intervalMultiplier.ToString() + " min";
            else if (barType == BarType.Second)
                part2 = intervalMultiplier.ToString() + " sec";
            else if (barType == BarType.Volume)
                part2 = intervalMultiplier.ToString() + " Share Bars";
            else if (barType == BarType.Tick)
                part2 = intervalMultiplier.ToString() + " Tick Bars";
            else if (barType == BarType.Range)
                part2 = intervalMultiplier.ToString() + " Range Bars";
            else
                part2 = "Unknown Interval";

            return string.Format("{0} - {1}", instrument.SymbolName, part2);
        }

        #region IBarCollectionModifier Members

        /// <summary>
        /// Setting this through the interface resets LastBarIsRealTime to the same value.
        /// </summary>
        bool IBarCollectionModifier.IsRealTime
        {
            get
            {
                return _real_time;
            }
            set
            {
                _last_bar_is_real_time = _real_time = value;
            }
        }

        /// <summary>
        /// Unlike IsRealTime, this setter changes only the last-bar flag.
        /// </summary>
        bool IBarCollectionModifier.LastBarIsRealTime
        {
            get
            {
                return _last_bar_is_real_time;
            }
            set
            {
                _last_bar_is_real_time = value;
            }
        }

        bool IBarCollectionModifier.Hidden
        {
            get
            {
                return Hidden;
            }
            set
            {
                Hidden = value;
            }
        }

        bool IBarCollectionModifier.ShouldRunJoinAlways
        {
            get { return ShouldRunJoinAlways; }
        }

        /// <summary>
        /// The base class reports false; subclasses may override it.
        /// </summary>
        protected virtual bool ShouldRunJoinAlways
        {
            get
            {
                return false;
            }
        }
        #endregion

        #region Culture info for JoinBars, hundred options and so on

        /// <summary>
        /// Calendar, week rule and first day of week are read once, from the culture of the thread
        /// that constructs the collection. Weekly joins keep using them even if the culture changes
        /// later.
        /// </summary>
        private System.Globalization.Calendar _calendar = Thread.CurrentThread.CurrentCulture.Calendar;
        private CalendarWeekRule _calendar_week_rule = Thread.CurrentThread.CurrentCulture.DateTimeFormat.CalendarWeekRule;
        private DayOfWeek _calendar_first_day_of_week = Thread.CurrentThread.CurrentCulture.DateTimeFormat.FirstDayOfWeek;

        #endregion

        /// <summary>
        /// The base class reports true; subclasses may override it.
        /// </summary>
        public virtual bool ContainsLastBar
        {
            get
            {
                return true;
            }
        }

        #region UI
        /// <summary>
        /// Plain flag, also exposed through IBarCollectionModifier. Nothing in this class changes
        /// its behaviour based on it.
        /// </summary>
        internal virtual bool Hidden
        {
            get
            {
                return _hidden;
            }
            set
            {
                _hidden = value;
            }
        }

        private bool _hidden;
        #endregion
    }
    #endregion
}
