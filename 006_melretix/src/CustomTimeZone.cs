using System;
using System.Collections;
using System.Globalization;
using System.Web;

namespace melretix
{
    /// <summary>
    /// Represents a time zone that is not necessarily static and change its rules.
    /// This class can represents time zones with different offsets and changing Daylight saving rules.
    /// 
    /// The names of these classed are dervived from the .NET framework TimeZone and CrossPlatformTimeZone
    /// (which is part of the melretix library).
    /// </summary>
    [Serializable]
    public class CustomTimeZone : TimeZone
    {
        private const long TicksPerMillisecond = 10000;
        private const long TicksPerSecond = 10000000;
        private const long TicksPerMinute = 600000000;

        private long _ticksOffset;
        private string _standard_name;
        private string _daylight_name;

        private DaylightSavingSettings _timezone_daylight_saving_settings;
        private bool _timezone_uses_daylight_saving_settings;

        public override string StandardName
        {
            get { return _standard_name; }
        }

        public override string DaylightName
        {
            get { return _daylight_name; }
        }

        #region Constructors

        private void internal_construct(string zoneName, string daylightName, int timeZoneMinuteOffset)
        {
            // The offset is in minutes; for example, -300 gives -300 × 600000000 ticks.
            _ticksOffset = timeZoneMinuteOffset * TicksPerMinute;
            _standard_name = zoneName;
            _daylight_name = daylightName;
        }

        private Hashtable _daylight_changes_cache = new Hashtable();

        /// <summary>
        /// Initializes a time zone with custom offset settings and changing daylight saving rules.
        /// </summary>
        /// <param name="zoneName"></param>
        /// <param name="daylightName"></param>
        /// <param name="timeZoneMinuteOffset"></param>
        /// <param name="timeZoneDaylightSavingSettings"></param>
        public CustomTimeZone(string zoneName, string daylightName, int timeZoneMinuteOffset, DaylightSavingSettings timeZoneDaylightSavingSettings)
        {
            internal_construct(zoneName, daylightName, timeZoneMinuteOffset);

            _timezone_daylight_saving_settings = timeZoneDaylightSavingSettings;
            _timezone_uses_daylight_saving_settings = true;
        }

        /// <summary>
        /// Initializes a time zone with custom offset settings and no daylight saving rules.
        /// </summary>
        /// <param name="zoneName"></param>
        /// <param name="daylightName"></param>
        /// <param name="timeZoneMinuteOffset"></param>
        public CustomTimeZone(string zoneName, string daylightName, int timeZoneMinuteOffset)
        {
            internal_construct(zoneName, daylightName, timeZoneMinuteOffset);

            _timezone_uses_daylight_saving_settings = false;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns the local offset in ticks for a UTC time: the fixed offset plus any daylight
        /// delta. Near each transition the offset is adjusted over a window whose size depends on
        /// the fixed offset and the delta, so the switch happens at the local transition instant.
        /// The sign of _ticksOffset decides which side of Start and End that window lies on.
        /// </summary>
        internal long GetUtcOffsetFromUniversalTime(DateTime time)
        {
            DaylightTime changes = GetDaylightChanges(time.Year);

            TimeSpan utcOffset = CalculateUtcOffset(time, changes);

            long offset_ticks = (long)utcOffset.Ticks + _ticksOffset;
            long time_ticks = time.Ticks;

            // apply the change that's being made in one hour before the actual change
            // there is one hour of undefined time as described in microsoft documentation
            if ((long)changes.Delta.Ticks != 0)
            {
                if (_ticksOffset < 0)
                {
                    if (time_ticks >= changes.Start.Ticks + (long)changes.Delta.Ticks && time_ticks < changes.Start.Ticks - _ticksOffset)
                        return offset_ticks - (long)changes.Delta.Ticks;

                    if (time_ticks >= changes.End.Ticks && time_ticks < (changes.End.Ticks - _ticksOffset - (long)changes.Delta.Ticks))
                        return offset_ticks + (long)changes.Delta.Ticks;
                }
                else
                {
                    if (time_ticks >= changes.Start.Ticks - _ticksOffset && time_ticks < changes.Start.Ticks + (long)changes.Delta.Ticks)
                        return offset_ticks + (long)changes.Delta.Ticks;

                    if (time_ticks >= changes.End.Ticks - _ticksOffset - (long)changes.Delta.Ticks && time_ticks < changes.End.Ticks)
                        return offset_ticks - (long)changes.Delta.Ticks;
                }
            }
            return offset_ticks;
        }

        public override DateTime ToLocalTime(DateTime time)
        {
            return new DateTime(time.Ticks + GetUtcOffsetFromUniversalTime(time));
        }

        private static Calendar _grigorean_calendar = new GregorianCalendar();

        /// <summary>
        /// Gets the daylight saving "settings" for the given year.
        /// 
        /// Arguments to this class constructor may have changed the array of year/daylightinfo pairs for this year from what they would otherwise be.
        /// </summary>
        /// <param name="year"></param>
        /// <returns></returns>
        public override DaylightTime GetDaylightChanges(int year)
        {
            // 0x270f is 9999, the DateTime year limit.
            if ((year < 1) || (year > 0x270f))
            {
                throw new ArgumentOutOfRangeException("year", "ArgumentOutOfRange_Range");
            }

            object key = year;

            if (! _daylight_changes_cache.Contains(key))
            {
                lock (typeof(CustomTimeZone))
                {
                    if (!_daylight_changes_cache.Contains(key))
                    {
                        if (!_timezone_uses_daylight_saving_settings)
                        {
                            _daylight_changes_cache.Add( key, new DaylightTime( DateTime.MinValue, DateTime.MinValue, TimeSpan.Zero ) ); 
                        }
                        else
                        {
                            DaylightSavingSettings settings = _timezone_daylight_saving_settings;
                            DateTime start = GetDayOfWeek(year, settings.StartMonth, (int)settings.StartDayOfWeek,
                                                          (int)settings.StartDaylightSavingWeek, settings.StartHour, settings.StartMinute,
                                                          settings.StartSecond, settings.StartMillisecond);
                            DateTime end = GetDayOfWeek(year, settings.EndMonth, (int)settings.EndDayOfWeek,
                                                        (int)settings.EndDaylightSavingWeek, settings.EndHour, settings.EndMinute,
                                                        settings.EndSecond, settings.EndMillisecond);
                            TimeSpan delta = new TimeSpan(settings.DaylightSavingDelta * TicksPerMinute);

                            DaylightTime changes = new DaylightTime(start, end, delta);
                            _daylight_changes_cache.Add(key, changes);
                        }
                    }
                }
            }

            return (DaylightTime)_daylight_changes_cache[key];
        }

        public override TimeSpan GetUtcOffset(DateTime time)
        {
            DaylightTime changes = GetDaylightChanges(time.Year);
            return new TimeSpan(CalculateUtcOffset(time, changes).Ticks + _ticksOffset);
        }
        
        /// <summary>
        /// A week number of 1 to 4 selects the Nth matching weekday, counting from the 1st of the
        /// month. Any larger value selects the last matching weekday, counting back from the last
        /// day. Example: first Sunday when the 1st is a Wednesday: delta 4 days.
        /// </summary>
        private static DateTime GetDayOfWeek( int year, int month, int targetDayOfWeek, int numberOfSunday, int hour, int minute, int second, int millisecond )
        {
            DateTime targetDateTime;

            if (numberOfSunday <= 4)
            {
                targetDateTime = new DateTime(year, month, 1, hour, minute, second, millisecond);

                int dayOfWeek = (int)targetDateTime.DayOfWeek;

                int delta = targetDayOfWeek - dayOfWeek;
                if (delta < 0)
                    delta += 7;

                delta += (numberOfSunday - 1) * 7;
                if (delta > 0)
                    targetDateTime = targetDateTime.AddDays(delta);
            }
            else
            {
                Calendar cal = _grigorean_calendar;
                targetDateTime = new DateTime(year, month, cal.GetDaysInMonth(year, month), hour, minute, second, millisecond);

                int delta = ((int)targetDateTime.DayOfWeek) - targetDayOfWeek;
                if (delta < 0)
                    delta += 7;

                if (delta > 0)
                    targetDateTime = targetDateTime.AddDays(-delta);
            }

            return targetDateTime;
        }

        /// <summary>
        /// A positive delta moves the effective start later by the delta. A negative delta moves
        /// the end later by its magnitude. When start &gt; end, the daylight period wraps across
        /// the new year, as in the southern hemisphere.
        /// </summary>
        internal static TimeSpan CalculateUtcOffset(DateTime time, DaylightTime daylightTimes)
        {
            if (daylightTimes == null)
                return TimeSpan.Zero;

            DateTime start;
            DateTime end;

            if (daylightTimes.Delta.Ticks > 0)
            {
                start = daylightTimes.Start + daylightTimes.Delta;
                end = daylightTimes.End;
            }
            else
            {
                start = daylightTimes.Start;
                end = daylightTimes.End - daylightTimes.Delta;
            }

            // This is the logic to check whether or not the given time is in the daylight saving time frame of the given year.
            if (start > end)
            {
                if (time < end || time >= start)
                {
                    return daylightTimes.Delta;
                }
            }
            else if (time >= start && time < end)
            {
                return daylightTimes.Delta;
            }

            return TimeSpan.Zero;
        }

        #endregion
    }
}
