/*
 * Represents one price bar: open, high, low and close prices, volume and open interest, plus
 * start, end and last-tick times kept in both universal time and the instrument's local time, and
 * an X coordinate for charting. Subclasses supply CreateTimes, the time-containment tests and the
 * chart start and end times. The base class keeps the last tick time and its local copy in step
 * through SetLastTickTime and UpdateTimes, and moves X whenever the chart end time changes. The
 * public members are read-only; writes go through the explicit IBarModifier and IDataPoint
 * implementations. A single Serialize method both writes and reads a "Bar" element.
 */
using System;
using talmeZa.Instruments;
using talmeZa.Trading;

using melretix;
using melretix.Drawing.Charts;
using melretix.Serialization;

namespace talmeZa.Data
{
    public abstract class Bar : IDataPoint, ICloneable, IBarModifier, ICustomSerializable
    {
        #region Private fields

        private double _open;
        private double _high;
        private double _low;
        private double _close;
        private long _open_interest;
        private long _volume;

        protected DateTime start_time;
        protected DateTime universal_start_time;
        protected DateTime end_time;
        protected DateTime universal_end_time;
        protected DateTime _last_tick_time;
        protected DateTime _last_tick_universal_time;

        #endregion
        
        #region Internal members
        
        /// <summary>
        /// Especially used for Renko bars.
        /// </summary>
        internal double MissingMilliseconds;
        
        #endregion
        
        #region IBar Members

        /// <summary>
        /// Subclasses decide which boundaries are inclusive; TimeIntervalBar treats end-time tests
        /// as (start, end] and tick-time tests as [start, end).
        /// </summary>
        abstract internal bool IsEndTimeBelongsToThisBar(DateTime universalTime);

        abstract internal bool IsTimeBelongsToThisBar(DateTime universalTime);

        abstract internal bool IsLocalTimeBelongsToThisBar(DateTime time);

        #endregion

        abstract internal DateTime UniversalChartStartTime { get; }

        /// <summary>
        /// SetLastTickTime reads this value before and after updating the bar's times, and moves X
        /// by however much it changed.
        /// </summary>
        abstract internal DateTime UniversalChartEndTime { get; }

        public abstract TimeSpan TimeInterval { get; }

        public abstract BarType BarType { get; }
        
        /// <summary>
        /// Called from the base constructors, so an override runs before the derived constructor
        /// body and sees only base fields and field initializers.
        /// </summary>
        abstract protected void CreateTimes(Instrument instrument);
        
        #region Constructor(s)

        

        /// <summary>
        /// The end time starts out equal to the start time, and the last tick is set to the start
        /// before CreateTimes runs, so the subclass builds its times from a bar that is a single
        /// instant.
        /// </summary>
        protected Bar(Instrument instrument, double x, DateTime universalStartTime, double open, double high, double low, double close, long openInterest, long volume, int barNumber)
        {
            this.universal_start_time = universalStartTime;
            this.universal_end_time = universalStartTime;
            this._open = open;
            this._high = high;
            this._low = low;
            this._close = close;
            this._open_interest = openInterest;
            this._volume = volume;
            this._bar_number = barNumber;
            
            this._last_tick_universal_time = universalStartTime;
            
            // SetLastTickTime runs after CreateTimes here, so its X adjustment compares chart end
            // times that the subclass has already built.
            this.CreateTimes(instrument);
            
            ((IBarModifier)this).SetLastTickTime(universalStartTime, instrument);
            
            // X is assigned last, so any shift SetLastTickTime made to X above is overwritten by
            // the caller's value.
            this._x = x;
        }
        
        /// <summary>
        /// This overload sets the last tick to the end time before calling CreateTimes, the reverse
        /// of the order in the other constructor, and then assigns X last so the caller's value
        /// wins.
        /// </summary>
        protected Bar(Instrument instrument, double x, DateTime universalStartTime, DateTime universalEndTime, double open, double high, double low, double close, long openInterest, long volume, int barNumber)
        {
            this.universal_start_time = universalStartTime;
            this.universal_end_time = universalEndTime;

            this._open = open;
            this._high = high;
            this._low = low;
            this._close = close;
            
            this._open_interest = openInterest;
            this._volume = volume;
            this._bar_number = barNumber;
            
            ((IBarModifier)this).SetLastTickTime(universalEndTime, instrument);
            
            this.CreateTimes(instrument);
            
            this._x = x;
        }
        
        /// <summary>
        /// X defaults to the start time in whole milliseconds, using integer division before the
        /// cast; for example, 123,456,789 ticks becomes 12345.0.
        /// </summary>
        protected Bar(Instrument instrument, DateTime universalStartTime, double open, double high, double low, double close, long openInterest, long volume, int barNumber)
            : this(instrument, (double)(universalStartTime.Ticks / TimeSpan.TicksPerMillisecond), universalStartTime, open, high, low, close, openInterest, volume, barNumber)
        {
        }

        /// <summary>
        /// In this overload X comes from the end time rather than the start time, truncated to
        /// milliseconds in the same way.
        /// </summary>
        protected Bar(Instrument instrument, DateTime universalStartTime, DateTime universalEndTime, double open, double high, double low, double close, long openInterest, long volume, int barNumber)
            : this(instrument, (double)(universalEndTime.Ticks / TimeSpan.TicksPerMillisecond), universalStartTime, universalEndTime, open, high, low, close, openInterest, volume, barNumber)
        {
        }
        
        #endregion
        
        #region Bar Members
        
        /// <summary>
        /// This constructor does not call CreateTimes or UpdateTimes, so start_time, end_time,
        /// universal_end_time and _last_tick_time keep their default values here; only the fields
        /// read in Serialize are loaded.
        /// </summary>
        public Bar(Serializer serializer)
        {
        	this.Serialize(serializer);
        }
        
        /// <summary>
        /// Each DataElement call writes the current value when saving and returns the stored value
        /// when loading, so one method serves both directions. Subclasses wrap this "Bar" element
        /// in an element of their own.
        /// </summary>
        public virtual void Serialize(Serializer serializer)
        {
        	serializer.StartElement("Bar");
        	
        	// Times are stored as raw tick counts in locals and are turned back into DateTime
        	// values only after the element closes, and only when loading.
        	long eut = serializer.DataElement("UniversalStartTime", this.universal_start_time.Ticks);
        	long lut = serializer.DataElement("LastTickUniversalTime", this._last_tick_universal_time.Ticks);
        	this._open = serializer.DataElement("Open", this._open);
        	this._high = serializer.DataElement("High", this._high);
        	this._low = serializer.DataElement("Low", this._low);
        	this._close = serializer.DataElement("Close", this._close);
        	this._volume = serializer.DataElement("Volume", this._volume);
        	this._open_interest = serializer.DataElement("OpenInterest", this._open_interest);
        	this._x = serializer.DataElement("X", this._x);
        	this._bar_number = serializer.DataElement("BarNumber", this._bar_number);
        	
        	serializer.EndElement();
        	
        	if (serializer.Loading)
        	{
        		// new DateTime(ticks) gives DateTimeKind.Unspecified, whatever Kind the value had
        		// when it was saved.
        		this.universal_start_time = new DateTime(eut);
        		this._last_tick_universal_time = new DateTime(lut);
        	}
        }
        
        /// <summary>
        /// Gets the end time of the bar in local time, equals to bar.EndTime
        /// </summary>
        public DateTime Time
        {
            get
            {
                return this.end_time;
            }
        }
        
        /// <summary>
        /// Gets the last tick time (the time of the last trade) of the bar in local time
        /// </summary>
        public DateTime LastTickTime
        {
            get
            {
                return this._last_tick_time;
            }
        }
        
        /// <summary>
        /// Gets the last tick time (the time of the last trade) of the bar in universal time
        /// </summary>
        public DateTime UniversalLastTickTime
        {
        	get { return this._last_tick_universal_time; }
        }
        
        /// <summary>
        /// Gets the last tick time (the time of the last trade) of the bar in universal time, equals to bar.UniversalLastTickTime
        /// </summary>
        public DateTime UniversalTime
        {
        	get { return this._last_tick_universal_time; }
        }
        
        /// <summary>
        /// Gets the starting time of the bar in local time
        /// </summary>
        public DateTime StartTime
        {
        	get
        	{
        		return start_time;
        	}        	
        }

        /// <summary>
        /// Gets the ending time of the bar in local time
        /// </summary>
        public DateTime EndTime
        {
            get { return this.Time; }
        }
        
        /// <summary>
        /// Gets the starting time of the bar in universal time
        /// </summary>
        public DateTime UniversalStartTime
        {
            get { return this.universal_start_time; }
        }

        /// <summary>
        /// Gets the ending time of the bar in universal time
        /// </summary>
        public DateTime UniversalEndTime
        {
        	get
        	{
        		return universal_end_time;
        	}
        }
        
        /// <summary>
        /// Gets the open value of the bar
        /// </summary>
        public double Open
        {
            get { return this._open; }
        }
        
        /// <summary>
        /// Gets the high value of the bar
        /// </summary>
        public double High
        {
            get { return this._high; }
        }
        
        /// <summary>
        /// Gets the low value of the bar
        /// </summary>
        public double Low
        {
            get { return this._low; }
        }
        
        /// <summary>
        /// Gets the close value of the bar
        /// </summary>
        public double Close
        {
            get { return this._close; }
        }
        
        /// <summary>
        /// Gets the open interest value of the bar
        /// </summary>
        public long OpenInterest
        {
            get { return this._open_interest; }
        }
        
        /// <summary>
        /// Gets the volume value of the bar
        /// </summary>
        public long Volume
        {
            get { return this._volume; }
        }
        
        public bool ContainsUniversalTime(DateTime universalTime)
        {
        	return this.IsTimeBelongsToThisBar(universalTime);
        }
        
        public bool ContainsTime(DateTime time)
        {
        	return this.IsLocalTimeBelongsToThisBar(time);
        }

        /// <summary>
        /// Both bounds are inclusive: with Low 10 and High 12, the prices 10 and 12 pass and 12.01
        /// fails. A NaN price always fails.
        /// </summary>
        public bool ContainsPrice(double price)
        {
        	return price >= this.Low && price <= this.High;
        }
        
        /// <summary>
        /// Records the new last tick, refreshes the derived times, and then shifts X by the change
        /// in the chart end time, rounded up to whole milliseconds.
        /// </summary>
        protected virtual void SetLastTickTime(DateTime universalLastTickTime, Instrument instrument)
        {
        	long eu_ticks;
        	
        	{
	        	// The old chart end is captured before UpdateTimes runs, because the override may
	        	// move it.
	        	DateTime uce = this.UniversalChartEndTime;
	        	eu_ticks = uce.Ticks;
        	}
        	            
        	this._last_tick_universal_time = universalLastTickTime;
            
            this.UpdateTimes(instrument);

            // A chart end of zero ticks means the times were never built, so on that first call X
            // is left alone.
            if (eu_ticks > 0)
            {
	            long ediff =
	            	this.UniversalChartEndTime.Ticks - // new time
	            	eu_ticks; // old time
	            	
	        	if (ediff != 0)
	        	{
	        		// Example: an end that moves from 10:00 to 10:01 gives 600,000,000 ticks, so X
	        		// grows by 60000. A move back of 15,000 ticks gives -1.5, which Math.Ceiling
	        		// rounds to -1.
	        		this.X += Math.Ceiling((double)ediff / TimeSpan.TicksPerMillisecond);
	        	}
            }
        }
        
        #endregion
        
        /// <summary>
        /// Read-only for callers; the bar number is changed only through IBarModifier.BarNumber.
        /// </summary>
        public int BarNumber
        {
        	get { return this._bar_number; }
        }
        
        #region IBarModifier Members
        
        int IBarModifier.BarNumber
        {
        	get { return this._bar_number; }
        	set { this._bar_number = value; }
        }
        
        void IBarModifier.SetLastTickTime(DateTime universalLastTickTime, Instrument instrument)
        {
        	this.SetLastTickTime(universalLastTickTime, instrument);
        }
        
        /// <summary>
        /// These setters store values as given; nothing here re-checks that High &gt;= Low or that
        /// Close lies within the range.
        /// </summary>
        double IBarModifier.Open
		{
			get { return this._open; }
			set { this._open = value; }
		}
		
		double IBarModifier.High
		{
			get { return this._high; }
			set { this._high = value; }
		}
		
		double IBarModifier.Low
		{
			get { return this._low; }
			set { this._low = value; }
		}
		
		double IBarModifier.Close
		{
			get { return this._close; }
			set { this._close = value; }
		}
		
		long IBarModifier.OpenInterest
		{
			get { return this._open_interest; }
			set { this._open_interest = value; }
		}
		
		long IBarModifier.Volume
		{
			get { return this._volume; }
			set { this._volume = value; }
		}
		
		DateTime IBarModifier.UniversalChartStartTime
		{
			get { return this.UniversalChartStartTime; }
		}
		
		DateTime IBarModifier.UniversalChartEndTime
		{
			get { return this.UniversalChartEndTime; }
		}
		
		void IBarModifier.CreateTimes(Instrument instrument)
		{
			this.CreateTimes(instrument);
		}
		
		void IBarModifier.UpdateTimes(Instrument instrument)
		{
			this.UpdateTimes(instrument);
		}
		
		bool IBarModifier.ZeroLengthCorrection
		{
			get { return this._zero_length_correction; }
			set { this._zero_length_correction = value; }
		}
		int IBarModifier.BarCollectionIndex
        {
            get { return this._bar_collection_index; }
            set { this._bar_collection_index = value; }
        }
        /// <summary>
        /// Read-only through IBarModifier; X can be written through IDataPoint.X or the internal X
        /// property.
        /// </summary>
        double IBarModifier.X
        {
            get { return this._x; }
        }
		
		/// <summary>
		/// Copies prices, volume, open interest, all six time fields and X. The bar number,
		/// zero-length flag, collection index and MissingMilliseconds are not copied, and no times
		/// are recomputed.
		/// </summary>
		void IBarModifier.CopyDataFromBar(Bar bar)
		{
			this._open = bar._open;
			this._high = bar._high;
			this._low = bar._low;
			this._close = bar._close;
			this._open_interest = bar._open_interest;
			this._volume = bar._volume;
			
			this.start_time = bar.start_time;
			this.universal_start_time = bar.universal_start_time;
			this.end_time = bar.end_time;
			this.universal_end_time = bar.universal_end_time;
			
			this._last_tick_time = bar._last_tick_time;
			this._last_tick_universal_time = bar._last_tick_universal_time;
			
			this._x = bar._x;
		}
		
		#endregion
		
		/// <summary>
		/// These three fields are reached only through BarNumber and the IBarModifier members; the
		/// zero-length flag is only stored here and never read inside this class.
		/// </summary>
		private int _bar_number;
		private bool _zero_length_correction;
		private int _bar_collection_index;
		
        /// <summary>
        /// The base version rebuilds only the local last-tick time from the universal one, using
        /// the instrument's time zone; overrides can refresh more. The instrument must not be null.
        /// </summary>
        protected virtual void UpdateTimes(Instrument instrument)
		{
            TimeZone tz = instrument.TimeZone;
			this._last_tick_time = tz.ToLocalTime(this._last_tick_universal_time);
		}
		
		/// <summary>
		/// Zero passes for every price and for volume. A NaN price fails because NaN &gt;= 0 is
		/// false. Open interest is not checked.
		/// </summary>
		public virtual bool IsValid
		{
			get
			{
				return Open >= 0 && !double.IsNaN(Close) && Close >= 0 && High >= 0 && Low >= 0 && Volume >= 0 &&
StartTime >= DateTime.MinValue && StartTime <= DateTime.MaxValue && EndTime >= DateTime.MinValue && EndTime <= DateTime.MaxValue;
			}
		}
		
		#region IDataPoint Members
		
		private double _x;
		
		double IDataPoint.X
		{
			get
			{
				return this._x;
			}
			set
			{
				this._x = value;
			}
		}
		
		/// <summary>
		/// The chart Y value is the close price, so setting Y overwrites Close.
		/// </summary>
		double IDataPoint.Y
		{
			get
			{
				return this._close;
			}
			set
			{
				this._close = value;
			}
		}
		
		/// <summary>
		/// These internal properties give the same access as IDataPoint.X and Y; SetLastTickTime
		/// moves X through this one.
		/// </summary>
		internal double X
		{
			get
			{
				return this._x;
			}
			set
			{
				this._x = value;
			}
		}
		
		internal double Y
		{
			get
			{
				return this._close;
			}
			set
			{
				this._close = value;
			}
		}
		
		#endregion
		
		#region ICloneable Members

        /// <summary>
        /// A shallow copy; every field declared in Bar is a value type, so the clone's base fields
        /// are independent of the original, but any reference fields a subclass adds are shared.
        /// </summary>
        public object Clone()
        {
        	return this.MemberwiseClone();
        }

        #endregion
    }
}
