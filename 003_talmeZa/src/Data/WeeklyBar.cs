/*
 * Builds a weekly bar in the instrument's local time zone. It runs from the opening of the trading
 * session found for the Monday of the last tick's week to the closing time of the session found
 * for the following Sunday. CreateTimes finds that Monday and sets the start, and UpdateTimes
 * derives the end and the chart window from the start, so the start must be set before UpdateTimes
 * runs. The chart window is a plain seven days from local midnight of the start day, whatever the
 * trading sessions.
 */
using System;
using talmeZa;
using talmeZa.Instruments;
using melretix;
using melretix.Serialization;

namespace talmeZa.Data
{
    [CustomSerializable("{3BF0086E-204F-4c20-95D1-94E9B219FA72}")]
    public class WeeklyBar : TimeIntervalBar, ICustomSerializable {
        /// <summary>
        /// Fixed seven-day length used for TimeInterval and for the chart window.
        /// </summary>
        readonly TimeSpan _time_interval = TimeSpan.FromDays(7);
        static readonly DayOfWeek FirstDayOfWeek = DayOfWeek.Monday;

        void internal_construct() { }

        public WeeklyBar(Instrument instrument, DateTime universalStartTime, double open, double high, double low, double close, long openInterest, long volume, int barNumber)
            : base(instrument, universalStartTime, open, high, low, close, openInterest, volume, TimeSpan.FromDays(1), barNumber) {
            internal_construct();
        }

        public WeeklyBar(Serializer serializer)
            : base(serializer) {
            internal_construct();
        }

        public override void Serialize(Serializer serializer) {
            serializer.StartElement("WeeklyBar");
            base.Serialize(serializer);
            serializer.EndElement();
        }

        public override BarType BarType { get { return BarType.Weekly; } }

        protected override void CreateTimes(Instrument instrument) {
            // Find local start time
            start_time = instrument.TimeZone.ToLocalTime(universal_start_time);
            _last_tick_time = instrument.TimeZone.ToLocalTime(_last_tick_universal_time);

            var date = new DateTime(_last_tick_time.Year, _last_tick_time.Month, _last_tick_time.Day);
            // Steps back to the Monday of the tick's week. A Wednesday gives 1 - 3 = -2. A Sunday
            // gives 1 - 0 = 1, which becomes -6, so Sunday belongs to the week that began six days
            // earlier. A Monday gives 0 and stays put.
            var days_of_week_difference = (int) FirstDayOfWeek - (int) date.DayOfWeek;
            if (days_of_week_difference > 0)
                days_of_week_difference -= 7;
            date = date.AddDays(days_of_week_difference);
            // Only the opening hour and minute of the returned session are used; the date stays
            // the computed Monday.
            var first_session = instrument.Calendar.GetClosestFirstTradingSession(date);
            start_time = new DateTime(date.Year, date.Month, date.Day, first_session.OpeningHour, first_session.OpeningMinute, 0, 0);

            // The universal start is recomputed from the local one, which replaces the start
            // passed to the constructor.
            universal_start_time = instrument.TimeZone.ToUniversalTime(start_time);

            UpdateTimes(instrument);
        }

        protected override void UpdateTimes(Instrument instrument) {
            base.UpdateTimes(instrument);

            // Adding seven days and taking off one millisecond lands on 23:59:59.999 of the Sunday
            // that closes the week.
            var date = start_time.Date.AddDays(7);
            date = date.AddMilliseconds(-1);
            var last_session = instrument.Calendar.GetClosestLastTradingSession(date);
            // The Sunday's date is kept, and only the session's closing hour and minute are
            // applied to it.
            end_time = new DateTime(date.Year, date.Month, date.Day, last_session.ClosingHour, last_session.ClosingMinute, 0, 0);
            if (last_session.IncludesClosingMinute)
                end_time += new TimeSpan(0, 0, 1, 0, -1);

            universal_end_time = instrument.TimeZone.ToUniversalTime(end_time);

            //Update Universal chart time
            var dateOnly = new DateTime(StartTime.Year, StartTime.Month, StartTime.Day);
            // The chart window starts at local midnight of the start day, converted to universal
            // time.
            _universal_chart_start_time = instrument.TimeZone.ToUniversalTime(dateOnly);
            _universal_chart_end_time = _universal_chart_start_time.AddTicks(_time_interval.Ticks);
        }

        DateTime _universal_chart_start_time;
        internal override DateTime UniversalChartStartTime { get { return _universal_chart_start_time; } }

        DateTime _universal_chart_end_time;
        internal override DateTime UniversalChartEndTime { get { return _universal_chart_end_time; } }

        public override TimeSpan TimeInterval {
            get { return _time_interval; }
        }

        internal override bool IsEndTimeBelongsToThisBar(DateTime universalTime) {
            var d = universalTime.Date;
            // Compares calendar dates only, inclusive at both ends, so any universal time on the
            // start or end date counts, even outside session hours.
            return d >= UniversalStartTime.Date && d <= UniversalEndTime.Date;
        }
    }
}
