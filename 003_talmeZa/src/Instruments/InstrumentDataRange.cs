/*
 * Describes which span of an instrument's bar data is wanted: a count of bars back from an end
 * date, a span starting at a first date, or a number of days, weeks, months or years back. The
 * constructors turn each kind into start and end dates, and the days-back kind walks the trading
 * calendar to do it. Contains then tests a bar or a time against those dates or the bar count.
 * While RealTime is set, EndDate follows the current internet time, and the modifier interface can
 * move the dates and the bar count afterwards.
 */
using System;

using melretix;
using melretix.Serialization;
using melretix.Collections;
using melretix.Collections.Generic;
using melretix.Net.TimeSynchronization;

using talmeZa.Data;

namespace talmeZa.Instruments
{
	[CustomSerializable("{F5BF5CBD-44BF-444f-9F78-F88BEDC83B23}")]
    public class InstrumentDataRange : ICustomSerializable, ICloneable, IInstrumentDataRangeModifier
	{
		#region Internal State

        /// <summary>
        /// The kind decides which of the bar count, multiplier or start date drives Contains and
        /// equality.
        /// </summary>
        private InstrumentDataRangeType _instrument_data_range_type;
		private Calendar _calendar;
		/// <summary>
		/// Working bar count, which ModifyBarsBack and Modify can change; _real_bars_back keeps the
		/// constructed or loaded count, and Serialize copies it back into this field.
		/// </summary>
		private int _bars_back;
        private int _real_bars_back;
        private DateTime _start_date;
        private DateTime _end_date;
        private int _range_multiplier;
        private bool _real_time;
		private TimeZone _time_zone;
        private BarType _bar_type;
		#endregion

		#region Construction

		/// <summary>
		/// Bars-back range: both bar counts get barsBack and only the end date is kept, with its
		/// time of day dropped, so the start date stays at its default.
		/// </summary>
		public InstrumentDataRange(Calendar calendar, TimeZone timeZone, DateTime endTime, int barsBack, bool realTime, BarType barType)
		{
			_calendar = calendar;
            _end_date = endTime.Date;
			_real_bars_back = _bars_back = barsBack;
            _instrument_data_range_type = InstrumentDataRangeType.BarsBack;
			_real_time = realTime;
			_time_zone = timeZone;
            _bar_type = barType;
		}

		/// <summary>
		/// First-date range: both dates are cut to midnight, and the bar counts and multiplier stay
		/// zero.
		/// </summary>
		public InstrumentDataRange(Calendar calendar, TimeZone timeZone, DateTime startTime, DateTime endTime, bool realTime, BarType barType)
		{
			_calendar = calendar;
			_start_date = startTime.Date;
			_end_date = endTime.Date;
			_instrument_data_range_type = InstrumentDataRangeType.FirstDate;
			_real_time = realTime;
			_time_zone = timeZone;
            _bar_type = barType;
		}

		public InstrumentDataRange(Calendar calendar, TimeZone timeZone, DateTime endTime, InstrumentDataRangeType dataRangeType, int rangeMultiplier, bool realTime, BarType barType)
		{
            _calendar = calendar;
            _end_date = endTime.Date;
			_instrument_data_range_type = dataRangeType;
			_real_time = realTime;
			_time_zone = timeZone;
            _bar_type = barType;

            // The multiplier is kept only for the back kinds, and each of them derives the start
            // date from the end date.
            if (dataRangeType != InstrumentDataRangeType.FirstDate)
            {
                _range_multiplier = rangeMultiplier;

                if (dataRangeType == InstrumentDataRangeType.DaysBack)
                {
                    _start_date = _end_date;
                    if (calendar != null)
                    {
                        while (!calendar.IsBusinessDay(_start_date))
                        {
                            _start_date = _start_date.AddDays(-1.0);
                        }
                    }

                    _start_date = _end_date.AddDays(-1);
                    if (calendar != null)
                    {
                        while (!calendar.IsBusinessDay(_start_date))
                        {
                            _start_date = _start_date.AddDays(-1.0);
                        }
                    }


                    // So we are back one day.  Now we need to look backwards through the trading calendar some extra days.
                    // The number of extra days will be the range multiplier.  However we need to remember to not count 
                    // holidays as we go  back.
                    int numberOfDaysNotHoliday = calendar.IsBusinessDay(_end_date) ? (1) : (0);
                    // The end date counts as the first day only when it is a business day. Each
                    // later step back counts only business days, or every day when there is no
                    // calendar. For example, with weekends not business days, a Monday end and a
                    // multiplier of 3, the start moves to Friday at count 1, then Thursday at 2
                    // and Wednesday at 3, where it stops.
                    while (numberOfDaysNotHoliday < _range_multiplier)
                    {
                        _start_date = _start_date.AddDays(-1);
                        if (calendar == null || calendar.IsBusinessDay(_start_date))
                            numberOfDaysNotHoliday++;
                    }

                    // IF the current local time is before the OPEN of the current session, THEN
                    //      Look back ANOTHER business day.
                    DateTime currentTimeUtc = InternetTime.UtcNow;

                    // The clock comes from internet time, not the machine, and is converted into
                    // the range's time zone so that hour and minute compare with the session's
                    // opening.
                    DateTime currentTimeLocal = _time_zone.ToLocalTime(currentTimeUtc);
                    TradingSession nowSession = _calendar.GetTradingSession(currentTimeUtc);

                    // True only when a session exists for now and the local time is before its
                    // opening. With an opening at 9:30, a time of 9:15 gives true and 9:30 gives
                    // false.
                    bool withinOpeningOfMarket = nowSession == null ? false : (currentTimeLocal.Hour < nowSession.OpeningHour || (currentTimeLocal.Hour == nowSession.OpeningHour && currentTimeLocal.Minute < nowSession.OpeningMinute));

                    // Before the open, the start moves back one more day and then on to the
                    // nearest business day.
                    if (withinOpeningOfMarket)
                    {
                        _start_date = _start_date.AddDays(-1);
                        while (!_calendar.IsBusinessDay(_start_date))
                        {
                            _start_date = _start_date.AddDays(-1);
                        }
                    }

                }
                else if (dataRangeType == InstrumentDataRangeType.WeeksBack)
                {
                    // Each week is seven days. For example, an end of 15 March with a multiplier
                    // of 2 starts on 1 March.
                    _start_date = _end_date.AddDays(-_range_multiplier * 7);
                }
                else if (dataRangeType == InstrumentDataRangeType.MonthsBack)
                {
                    // AddMonths clamps to the last valid day, so 31 March one month back gives the
                    // last day of February.
                    _start_date = _end_date.AddMonths(-_range_multiplier);
                }
                else if (dataRangeType == InstrumentDataRangeType.YearsBack)
                {
                    _start_date = _end_date.AddYears(-_range_multiplier);
                }
			}
		}

		#endregion Construction


		#region ICustomSerializable Members

        /// <summary>
        /// The calendar and time zone are not part of the stored data, so after loading they stay
        /// null until the properties are set.
        /// </summary>
        public InstrumentDataRange(Serializer serializer)
        {
            Serialize(serializer);
        }

		public void Serialize(Serializer serializer)
		{
			serializer.StartElement("InstrumentDataRange");
			// The same call sequence serves saving and loading, and each result is assigned back
			// to its field, so these element names and their order define the stored layout.
			_instrument_data_range_type = (InstrumentDataRangeType)serializer.DataElement("InstrumentDataRangeType", (Enum)_instrument_data_range_type, typeof(InstrumentDataRangeType));
			
            _real_bars_back = serializer.DataElement("RealBarsBack", _real_bars_back);
            
            _start_date = serializer.DataElement("StartTime", _start_date);
			_end_date = serializer.DataElement("EndTime", _end_date);
            
            _range_multiplier  = serializer.DataElement("RangeMultiplier", _range_multiplier);
			
            _real_time         = serializer.DataElement("RealTime", _real_time);

            _bar_type = (BarType)(serializer.DataElement("BarType", (Enum)(_bar_type), typeof(BarType)  ));
            
            serializer.EndElement();

            // Reset "index" bars back
            _bars_back = _real_bars_back;
        }

		#endregion		

		#region Internal Methods

		public bool Contains(Bar bar, int barsCount)
		{
			return Contains(bar.StartTime, barsCount);
		}

		public bool Contains(DateTime time, int barsCount)
		{
            // Bars-back ranges ignore the start date: a time fits only when barsCount is at most
            // the working bar count and its date is not after EndDate.
            if (this.DataRangeType == InstrumentDataRangeType.BarsBack)
            {
                if (barsCount <= _bars_back)
                {
                    return time.Date <= EndDate.Date;
                }
                return false;
            }
            else
            {
                // Other kinds exclude the start day itself. With StartDate 10 May, a time on 10
                // May fails, while one on 11 May passes if it is not after EndDate.
                if (time.Date > StartDate.Date)
                {
                    return time.Date <= EndDate.Date;
                }
                return false;
            }
        }

		
		public override string ToString()
		{
			return base.ToString();
		}

		public static bool operator ==(InstrumentDataRange r1, InstrumentDataRange r2)
		{
			bool rangeTypesEqual = false;
            // The same reference, including two nulls, is equal, and one null side is unequal.
            // Otherwise the kinds must match, then the value that kind depends on, then RealTime;
            // end dates, calendar, time zone and bar type are not compared, and an unknown kind
            // throws.
            if ((object)r1 != null && (object)r2 != null)
			{
                if (r1.DataRangeType == r2.DataRangeType)
				{
                    // This compares the working count, so a range changed by ModifyBarsBack no
                    // longer equals an unchanged copy.
                    if (r1.DataRangeType == InstrumentDataRangeType.BarsBack)
						rangeTypesEqual = r1.BarsBack == r2.BarsBack;
                    else if(r1.DataRangeType == InstrumentDataRangeType.DaysBack || r1.DataRangeType == InstrumentDataRangeType.WeeksBack || r1.DataRangeType == InstrumentDataRangeType.MonthsBack || r1.DataRangeType == InstrumentDataRangeType.YearsBack)
						rangeTypesEqual = r1.RangeMultiplyer == r2.RangeMultiplyer;
                    else if (r1.DataRangeType == InstrumentDataRangeType.FirstDate)
                        rangeTypesEqual = r1.StartDate == r2.StartDate;
                    else
						throw new Exception("Fatal Error: Unsupported InstrumentDataRangeType: " + r1.DataRangeType.ToString());
				}
				else
					return false;
			}
			else
				rangeTypesEqual = ((object)r1 == null) && ((object)r2 == null);

            return (object)r1 == (object)r2 || ((object)r1 != null && (object)r2 != null && rangeTypesEqual != false && r1.RealTime == r2.RealTime);
		}

		public static bool operator !=(InstrumentDataRange r1, InstrumentDataRange r2)
		{
			return !(r1 == r2);
		}

		public override int GetHashCode()
		{
            // The numeric part is joined with the time zone's text into a string and hashed. That
            // hash is tripled and added to four times the hash of the RealTime text.
            int thisPartOfTheHash = ( _instrument_data_range_type.ToString() + _bars_back.ToString() + _range_multiplier.ToString() + _start_date.ToString() + _end_date.ToString()).GetHashCode();
			return (((thisPartOfTheHash + (_calendar != null ? _calendar.GetHashCode() : 0) * 2) + (_time_zone != null ? _time_zone.ToString() : "")).GetHashCode() * 3 + _real_time.ToString().GetHashCode() * 4).GetHashCode();
		}

		public override bool Equals(object obj)
		{
			// Delegates to ==: null, or any object that is not a range, yields false.
			return obj != null && this == obj as InstrumentDataRange;
		}


		
		
		
		public InstrumentDataRangeType DataRangeType
		{
			get { return _instrument_data_range_type; }
		}

		public int BarsBack
		{
			get { return _bars_back; }
		}

        public int RealBarsBack
        {
            get { return _real_bars_back; }
        }

		public DateTime StartDate
		{
			// Truncated on read, because Modify can store a start with a time of day.
			get { return _start_date.Date; }
		}

		public int RangeMultiplyer
		{
			get { return _range_multiplier; }
		}

		public bool RealTime
		{
			get { return _real_time; }
		}

        public BarType BarType
		{
            get { return _bar_type; }
		}

		public DateTime EndTime
		{
			// The last millisecond of EndDate; for example, an EndDate of 12 May gives 12 May
			// 23:59:59.999.
			get { DateTime d = EndDate; return d.AddDays(1).AddMilliseconds(-1); }
		}

		public DateTime StartTime
		{
			// Midnight after StartDate; for example, 10 May gives 11 May 00:00.
			get { DateTime d = StartDate; return d.Date.AddDays(1); }
		}

		public DateTime EndDate
		{
			get
			{
				// While real time, the stored end date is ignored and the date is today's in the
				// range's time zone.
				if (!_real_time)
					return _end_date;
				return _time_zone.ToLocalTime(InternetTime.UtcNow).Date;
			}
		}

		public Calendar Calendar
		{
			get { return _calendar; }
            set { _calendar = value; }
		}

		public TimeZone TimeZone
		{
			get { return _time_zone; }
			set { _time_zone = value; }
		}

		#region ICloneable Members

		public object Clone()
		{
			// The copy is shallow, so the calendar and time zone objects are shared with the
			// original.
			return MemberwiseClone();
		}

		#endregion

		#endregion Methods

		#region IInstrumentDataRangeModifier Members

		/// <summary>
		/// The start is stored as given and RealBarsBack stays unchanged, so a later Serialize
		/// restores the original bar count.
		/// </summary>
		void IInstrumentDataRangeModifier.Modify(DateTime newStartTime, int newBarsBack)
		{
			_start_date = newStartTime;
			_bars_back = newBarsBack;
		}

		/// <summary>
		/// Clearing RealTime freezes EndDate at this date, and it also changes the result of
		/// equality, which compares RealTime.
		/// </summary>
		void IInstrumentDataRangeModifier.Modify(DateTime newEndTime)
		{
			_end_date = newEndTime.Date;
			_real_time = false;
		}
		public void ModifyBarsBack(int newBarsBack)
		{
			// Zero is accepted, and it makes Contains reject every bar for bars-back ranges.
			if (newBarsBack < 0)
				throw new ArgumentOutOfRangeException("newBarsBack", newBarsBack, "newBarsBack must be >= 0");
			_bars_back = newBarsBack;
		}

		#endregion
	}
}
