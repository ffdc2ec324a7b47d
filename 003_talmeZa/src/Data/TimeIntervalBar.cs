/*
 * Base for bars that cover a fixed calendar or clock interval. The static Create methods pick the
 * concrete bar type from a BarType value, recompute its times, and then set the last tick time,
 * which can also move the bar's chart X value. Tick times belong to the half-open range [start,
 * end), while end-time tests use (start, end]. Serialization wraps the base "Bar" element in a
 * "TimeIntervalBar" element.
 */
using System;

using talmeZa.Instruments;
using talmeZa.Trading;

using melretix.Serialization;

namespace talmeZa.Data
{
    public abstract class TimeIntervalBar : Bar, ICustomSerializable
    {
        #region Static methods

        /// <summary>
        /// The monthly, weekly and daily bars ignore timeIntervalMultiplier; the intraday and
        /// second bars receive it. Any other BarType throws NotSupportedException.
        /// </summary>
        private static TimeIntervalBar CreateInternal(Instrument instrument, BarType barType, int timeIntervalMultiplier, DateTime universalStartTime, double open, double high, double low, double close, long openInterest, long volume, int barNumber)
        {
            switch (barType)
            {
                case BarType.Monthly:
                    return new MonthlyBar(instrument, universalStartTime, open, high, low, close, openInterest, volume, barNumber);
                case BarType.Weekly:
                    return new WeeklyBar(instrument, universalStartTime, open, high, low, close, openInterest, volume, barNumber);
                case BarType.Daily:
                    return new DailyBar(instrument, universalStartTime, open, high, low, close, openInterest, volume, barNumber);
                case BarType.Intraday:
                    return new IntradayBar(instrument, universalStartTime, timeIntervalMultiplier, open, high, low, close, openInterest, volume, barNumber);
                case BarType.Second:
                    return new SecondBar(instrument, universalStartTime, timeIntervalMultiplier, open, high, low, close, openInterest, volume, barNumber);
                default:
                    throw new NotSupportedException("Not supported BarType: " + barType);
            }
        }
        
        public static TimeIntervalBar Create(Instrument instrument, BarType barType, int timeIntervalMultiplier, DateTime universalStartTime, double open, double high, double low, double close, long openInterest, long volume, int barNumber)
        {
            // The constructor has already set the last tick to the start time; the steps below
            // move it to the end of the bar.
            TimeIntervalBar bar = CreateInternal(instrument, barType, timeIntervalMultiplier, universalStartTime, open, high, low, close, openInterest, volume, barNumber);
            
            // For every BarType the last tick is set to one tick before the local EndTime,
            // converted to universal time, so it falls inside the bar under the end-exclusive
            // IsTimeBelongsToThisBar. For example, a bar ending at local midnight gets a last tick
            // of 23:59:59.9999999 on the day before.
            bar.UpdateTimes(instrument);
            if (barType == BarType.Weekly)
            {
                ((IBarModifier)bar).SetLastTickTime(instrument.TimeZone.ToUniversalTime(bar.EndTime.AddTicks(-1)), instrument);
            }
            else if (barType == BarType.Daily)
            {
                ((IBarModifier)bar).SetLastTickTime(instrument.TimeZone.ToUniversalTime(bar.EndTime.AddTicks(-1)), instrument);
            }
            else if (barType == BarType.Intraday)
            {
                ((IBarModifier)bar).SetLastTickTime(instrument.TimeZone.ToUniversalTime(bar.EndTime.AddTicks(-1)), instrument);
            }
            else
            {
                ((IBarModifier)bar).SetLastTickTime(instrument.TimeZone.ToUniversalTime(bar.EndTime.AddTicks(-1)), instrument);
            }
            
            return bar;
        }
		
		/// <summary>
		/// Unlike the other overload, the last tick is set to the given universalEndTime exactly,
		/// with no one-tick step back.
		/// </summary>
		public static TimeIntervalBar Create(Instrument instrument, BarType barType, int timeIntervalMultiplier, DateTime universalStartTime, DateTime universalEndTime, double open, double high, double low, double close, long openInterest, long volume, int barNumber)
		{
			TimeIntervalBar bar = CreateInternal(instrument, barType, timeIntervalMultiplier, universalStartTime, open, high, low, close, openInterest, volume, barNumber);
			bar.UpdateTimes(instrument);
			((IBarModifier)bar).SetLastTickTime(universalEndTime, instrument);
			return bar;
		}

        #endregion

        #region Constructor

        /// <summary>
        /// Chains to the Bar constructor that sets X from the start time in milliseconds.
        /// </summary>
        protected TimeIntervalBar(Instrument instrument, DateTime universalStartTime, double open, double high, double low, double close, long openInterest, long volume, TimeSpan timeInterval, int barNumber)
            : base(instrument, universalStartTime, open, high, low, close, openInterest, volume, barNumber)
        {
            this.internal_construct();
        }

        private void internal_construct()
        {
        }

        /// <summary>
        /// For a 10:00–10:05 bar, 10:05 counts as its end time and 10:00 does not, because 10:00 is
        /// the end of the previous bar.
        /// </summary>
        internal override bool IsEndTimeBelongsToThisBar(DateTime universalTime)
        {
        	return universalTime > this.universal_start_time && universalTime <= this.universal_end_time;
        }
        
        /// <summary>
        /// For the same 10:00–10:05 bar, a tick at 10:00 belongs to it and a tick at 10:05 belongs
        /// to the next bar.
        /// </summary>
        internal override bool IsTimeBelongsToThisBar(DateTime universalTime)
        {
        	return universalTime >= this.universal_start_time && universalTime < this.universal_end_time;
        }

        /// <summary>
        /// Applies the same [start, end) rule to the local start and end times.
        /// </summary>
        internal override bool IsLocalTimeBelongsToThisBar(DateTime time)
        {
        	return time >= this.start_time && time < this.end_time;
        }
        #endregion
        
        #region ExtendedBar Members
	        public TimeIntervalBar(Serializer serializer) : base(serializer)
	        {
	            this.internal_construct();
	        }
	
	        /// <summary>
	        /// Produces nested TimeIntervalBar and Bar elements; loading must meet the same
	        /// nesting.
	        /// </summary>
	        public override void Serialize(Serializer serializer)
	        {
	        	serializer.StartElement("TimeIntervalBar");
	        	base.Serialize(serializer);
	        	serializer.EndElement();
	        }
        #endregion
    }
}
