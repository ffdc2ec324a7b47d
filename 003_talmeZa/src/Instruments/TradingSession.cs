using System;
using talmeZa.Data;
using melretix;

namespace talmeZa.Instruments
{
    /// <summary>
    /// A description of what a trading session is
    /// </summary>
    public class TradingSession
    {
        /// <summary>
        /// Hours and minutes are in the session's own time zone, not universal time.
        /// </summary>
        int _opening_hour;
        int _opening_minute;
        int _closing_hour;
        int _closing_minute;
        DayOfWeek _start_day_of_week;
        DayOfWeek _end_day_of_week;
        /// <summary>
        /// Defaults to true; the seven-argument constructor also passes true.
        /// </summary>
        bool _end_on_close = true;
        bool _includes_closing_minute;
        System.TimeZone TimeZone;

        /// <summary>
        /// Initializes a new instance of the TradingSession class.
        /// </summary>
        /// <param name="timeZone"></param>
        /// <param name="startDay"></param>
        /// <param name="openingHour"></param>
        /// <param name="openingMinute"></param>
        /// <param name="endDay"></param>
        /// <param name="closingHour"></param>
        /// <param name="closingMinute"></param>
        /// <param name="endOnClose"></param>
        public TradingSession(TimeZone timeZone, DayOfWeek startDay, int openingHour, int openingMinute, 
                              DayOfWeek endDay, int closingHour, int closingMinute, bool endOnClose)
        {
            _start_day_of_week = startDay;
            _opening_hour = openingHour;
            _opening_minute = openingMinute;

            _end_day_of_week = endDay;
            _closing_hour = closingHour;
            _closing_minute = closingMinute;
            _end_on_close = endOnClose;

            // A close at 23:59 counts that minute as inside the session, since no later minute
            // exists that day to close on. Any other close time is exclusive.
            _includes_closing_minute = (_closing_hour == 23 && _closing_minute == 59);
            TimeZone = timeZone;
        }

        /// <summary>
        /// Initializes a new instance of the TradingSession class.
        /// </summary>
        /// <param name="timeZone"></param>
        /// <param name="startDay"></param>
        /// <param name="openingHour"></param>
        /// <param name="openingMinute"></param>
        /// <param name="endDay"></param>
        /// <param name="closingHour"></param>
        /// <param name="closingMinute"></param>
        public TradingSession(TimeZone timeZone, DayOfWeek startDay, int openingHour, int openingMinute,
                              DayOfWeek endDay, int closingHour, int closingMinute)
            : this(timeZone, startDay, openingHour, openingMinute, endDay, closingHour, closingMinute, true)
        {
        }

        /// <summary>
        /// Gets the duration.
        /// </summary>
        /// <value>The duration.</value>
        public TimeSpan Duration
        {
            get
            {
                // Day 1/1/1 is used only to compare times of day. A session that closes past
                // midnight, such as 22:00 to 02:00, gives a negative span of -20 hours.
                DateTime closing = new DateTime(1, 1, 1, _closing_hour, _closing_minute, 0, 0);
                DateTime opening = new DateTime(1, 1, 1, _opening_hour, _opening_minute, 0, 0);

                return closing - opening;
            }
        }

        /// <summary>
        /// Determines whether the specified universal time is within the opening hour and closing hour.
        /// </summary>
        /// <param name="universalTime">Time to check</param>
        /// <returns>
        /// 	<c>true</c> if time is within the opening hour and closing hour; otherwise, <c>false</c>.
        /// </returns>
        public bool IsInTradingSession(DateTime universalTime)
        {
            // Day and time checks are done in the session's local time, so a universal time just
            // after midnight can fall on the previous local weekday.
            DateTime time = TimeZone.ToLocalTime(universalTime);

            // The days must run from the start day to the end day without wrapping past Saturday.
            // A Sunday-to-Friday range works, but Friday-to-Sunday rejects every day.
            if (_start_day_of_week > time.DayOfWeek || time.DayOfWeek > _end_day_of_week)
                return false;

            // Hours and minutes are checked on each allowed day separately, so a session that runs
            // overnight is never matched.
            if (time.Hour < _opening_hour)
                return false;
            if (time.Hour == _opening_hour && time.Minute < _opening_minute)
                return false;

            if (time.Hour > _closing_hour)
                return false;

            if (_includes_closing_minute)
            {
                if (time.Hour == _closing_hour && time.Minute > _closing_minute)
                    return false;
            }
            else
            {
                // The closing minute itself is outside the session. With a 16:00 close, 15:59 is
                // inside and 16:00 is not.
                if (time.Hour == _closing_hour && time.Minute >= _closing_minute)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A 32-bit signed integer that is the hash code for this instance.
        /// </returns>
        public override int GetHashCode()
        {
            // Days of the week and the end-on-close flag are left out of the hash. Sessions with
            // the same times and different days get equal hashes. The digits are joined with no
            // separator, so 1:11 and 11:1 produce the same string.
            return String.Concat((_opening_hour.ToString() + _opening_minute.ToString() + 
                                  _closing_hour.ToString() + _closing_minute.ToString()).GetHashCode(),
                                  _includes_closing_minute.ToString()).GetHashCode();
        }

        /// <summary>
        /// Gets the start day of week.
        /// </summary>
        /// <value>The start day of week.</value>
        public DayOfWeek StartDayOfWeek
        {
            get
            {
                return _start_day_of_week;
            }
        }

        /// <summary>
        /// Gets the opening hour.
        /// </summary>
        /// <value>The opening hour.</value>
        public int OpeningHour
        {
            get
            {
                return _opening_hour;
            }
        }

        /// <summary>
        /// Gets the opening minute.
        /// </summary>
        /// <value>The opening minute.</value>
        public int OpeningMinute
        {
            get
            {
                return _opening_minute;
            }
        }

        /// <summary>
        /// Gets the end day of week.
        /// </summary>
        /// <value>The end day of week.</value>
        public DayOfWeek EndDayOfWeek
        {
            get
            {
                return _end_day_of_week;
            }
        }

        /// <summary>
        /// Gets the closing hour.
        /// </summary>
        /// <value>The closing hour.</value>
        public int ClosingHour
        {
            get
            {
                return _closing_hour;
            }
        }

        /// <summary>
        /// Gets the closing minute.
        /// </summary>
        /// <value>The closing minute.</value>
        public int ClosingMinute
        {
            get
            {
                return _closing_minute;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the trading session ends on closing.
        /// </summary>
        /// <value><c>true</c> if the session ends on closing; otherwise, <c>false</c>.</value>
        public bool EndOnClose
        {
            get
            {
                return _end_on_close;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the session includes closing minute.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if it includes closing minute; otherwise, <c>false</c>.
        /// </value>
        public bool IncludesClosingMinute
        {
            get
            {
                return _includes_closing_minute;
            }
        }
    }
}
