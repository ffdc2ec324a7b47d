/*
 * Price bar that covers a fixed number of seconds in an instrument's time zone. The interval is
 * derived from Seconds whenever the bar is constructed or loaded, and the time methods use it to
 * place the bar: the start is truncated to whole seconds, the end is start plus interval, and a
 * trading session's close cuts the end short. Chart start and end are kept separately in universal
 * time and are never cut.
 */
using System;

using melretix;
using melretix.Serialization;
using talmeZa.Instruments;

namespace talmeZa.Data
{
    [CustomSerializable("{4BCD079C-ECE4-42e3-850A-11638B0A32D2}")]
    public class SecondBar : TimeIntervalBar, melretix.Serialization.ICustomSerializable
    {
        #region Variables.
        private DateTime _chart_start_time;
        private DateTime _chart_end_time;
        /// <summary>
        /// Derived from Seconds by internal_construct and recomputed whenever Seconds is set by
        /// construction or loading.
        /// </summary>
        private TimeSpan _time_interval;

        public int Seconds;
        
        #endregion

        #region Internal construct.
        private void internal_construct()
        {
            _time_interval = TimeSpan.FromSeconds(Seconds);
        }
        #endregion

        public SecondBar(Instrument instrument, DateTime universalStartTime, int seconds, double open, double high, double low, double close, long openInterest, long volume, int barNumber) :
            base(instrument, universalStartTime, open, high, low, close, openInterest, volume, TimeSpan.FromSeconds(seconds), barNumber)
        {
            Seconds = seconds;

            internal_construct();
        }

        #region ICustomSerializable Members

        public SecondBar(Serializer serializer) :
            base(serializer)
        {
            // Seconds is not assigned here, so the interval comes from whatever Seconds holds once
            // the base constructor returns.
            internal_construct();
        }

        public override void Serialize(Serializer serializer)
        {
            serializer.StartElement("SecondBar");
            base.Serialize(serializer);            
                // DataElement writes Seconds when saving and returns the stored value when
                // loading.
                Seconds = serializer.DataElement("Seconds", Seconds);
            serializer.EndElement();

            // Loading may change Seconds, so the interval is recomputed.
            if (serializer.Loading)
            {
                internal_construct();
            }
        }
        #endregion

        public sealed override BarType BarType
        {
            get
            {
                return BarType.Second;
            }
        }

        #region Protected methods.
        /// <summary>
        /// Creating bar start time by seconds.
        /// </summary>
        protected sealed override void CreateTimes(Instrument instrument)
        {
            start_time = instrument.TimeZone.ToLocalTime(universal_start_time);

            // Clearing milliseconds.
            start_time = new DateTime(start_time.Year, start_time.Month, start_time.Day,
            start_time.Hour, start_time.Minute, start_time.Second, 0);

            // Converting the truncated local start back keeps universal_start_time free of
            // milliseconds too: 09:30:15.750 becomes 09:30:15.000.
            universal_start_time = instrument.TimeZone.ToUniversalTime(start_time);

            UpdateTimes(instrument);
        }

        /// <summary>
        /// Finds trading session for current date. Initializes chart start and end time.
        /// Initializes bar end time. Updates valid trading session for current bar.
        /// </summary>
        protected sealed override void UpdateTimes(Instrument instrument)
        {
            base.UpdateTimes(instrument);

            // Chart times start from StartTime without milliseconds and always span the full
            // interval, unlike end_time below.
            DateTime chart_start_time_local = new DateTime(
                StartTime.Year, StartTime.Month, StartTime.Day,
                StartTime.Hour, StartTime.Minute, StartTime.Second);
                        
            _chart_start_time = instrument.TimeZone.ToUniversalTime(chart_start_time_local);                        
            _chart_end_time = _chart_start_time.AddTicks(_time_interval.Ticks);

            // The session is found by the bar's universal start; with no session the end is never
            // cut.
            TradingSession current_valid_session = instrument.Calendar.GetTradingSession(universal_start_time);
            
            // Initializing bar end time.
            end_time = start_time + _time_interval;
            universal_end_time = instrument.TimeZone.ToUniversalTime(end_time);

            // A bar that runs past the close has both end times cut at the closing time.
            if (current_valid_session != null && !current_valid_session.IsInTradingSession(universal_end_time))
            {
                // The cut end keeps the start's date with the session's closing hour and minute: a
                // 30-second bar starting 15:59:45 with a 16:00 close ends at 16:00:00.000 if the
                // session rejects its 16:00:15 end.
                end_time = new DateTime(start_time.Year, start_time.Month, start_time.Day,
                    current_valid_session.ClosingHour, current_valid_session.ClosingMinute, 0, 0);

                if (current_valid_session.IncludesClosingMinute)
                {
                    // An included closing minute moves the end to that minute's last millisecond,
                    // 16:00:59.999 for a 16:00 close.
                    end_time += new TimeSpan(0, 0, 1, 0, -1);
                }

                universal_end_time = instrument.TimeZone.ToUniversalTime(end_time);
            }
        }
        #endregion

        #region Internal properties.
        internal sealed override DateTime UniversalChartStartTime
        {
            get
            {
                return _chart_start_time;
            }
        }

        internal sealed override DateTime UniversalChartEndTime
        {
            get
            {
                return _chart_end_time;
            }
        }
        #endregion

        #region Properties.
        public sealed override TimeSpan TimeInterval
        {
            get
            {
                return _time_interval;
            }
        }
        #endregion
    }
}
