/*
 * Describes trading days and sessions for an instrument. A Day carries a month and day of month;
 * Holiday is a Day with a name and no sessions. Calendar combines a holiday table keyed only by
 * month and day, sessions looked up by weekday, and a time zone. From these it answers weekend,
 * holiday, working-day and business-day questions, builds Day objects and finds sessions.
 * GetTradingSession is the only lookup that converts from universal time before choosing the
 * weekday. FlatCalendar has all-day UTC sessions every day and no holidays or weekends.
 */
#region Using Directives

using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Collections.Generic;

using melretix;
using melretix.Collections.Generic;
using melretix.Serialization;

using talmeZa.Instruments;
using talmeZa.Instruments.Collections;

#endregion

namespace talmeZa.Instruments
{
	/// <exclude />
	#region Day

	public abstract class Day
	{
		#region Variables

		private int _month;
		private int _day;

		#endregion
		#region Constructors

		public Day(int month, int dayOfMonth)
		{
			_month = month;
			_day = dayOfMonth;
		}

		#endregion

		#region Properties

		public int Month
		{
			get { return _month; }
		}

		public int DayOfMonth
		{
			get { return _day; }
		}

		public abstract bool IsHoliday
		{
			get;
		}

		public abstract TradingSessionCollection TradingSessions
		{
			get;
		}

		#endregion
	}

	#endregion

	#region Holiday

	public class Holiday : Day
	{
		#region Variables

		private string _name;

		#endregion
		#region Constructors

		public Holiday(int month, int dayOfMonth, string name)
			: base(month, dayOfMonth)
		{
			_name = name;
		}

		#endregion

		#region Properties

		public override bool IsHoliday
		{
			get { return true; }
		}

		public override TradingSessionCollection TradingSessions
		{
			get { return null; }
		}

		public string Name
		{
			get { return _name; }
		}

		#endregion
	}

	#endregion

	#region Calendar

	public class Calendar
	{
		/// <summary>
		/// Keyed by month and day with no year, so a holiday recurs every year. Adding a second
		/// holiday on the same date replaces the stored name.
		/// </summary>
		MonthAndDayToStringAssociation _holidays = new MonthAndDayToStringAssociation();
		private System.TimeZone TimeZone;
		private TradingSessionCollection _trading_sessions;

		public Calendar( TradingSessionCollection tradingSessions, System.TimeZone timeZone )
		{
			// A null collection becomes an empty one, so the later Count checks have an object to
			// read.
			if( tradingSessions != null )
			{
				_trading_sessions = tradingSessions;
			}
			else
			{
				_trading_sessions = new TradingSessionCollection();
			}

			// Used only by GetTradingSession, to map universal time to a local weekday.
			TimeZone = timeZone;
		}

	    public void AddHoliday( Holiday holiday )
		{
			_holidays[new MonthAndDay( holiday.Month, holiday.DayOfMonth )] = holiday.Name;
		}

		public void RemoveHoliday( Holiday holiday )
		{
			_holidays.Remove( new MonthAndDay( holiday.Month, holiday.DayOfMonth ) );
		}

		public virtual bool IsWeekend( DateTime date )
		{
			return ( date.DayOfWeek == DayOfWeek.Saturday || date.DayOfWeek == DayOfWeek.Sunday );
		}

		public virtual bool IsHoliday( DateTime date )
		{
			return _holidays.Contains( new MonthAndDay( date.Month, date.Day ) );
		}

		/// <summary>
		/// A working day ignores sessions, while a business day ignores weekends but needs
		/// sessions. A Saturday with sessions is a business day but not a working day.
		/// </summary>
		public bool IsWorkingDay( DateTime date )
		{
			return ( !IsWeekend( date ) && !IsHoliday( date ) );
		}

		public virtual bool IsBusinessDay( DateTime date )
		{
			if( IsHoliday( date ) )
				return false;

			TradingSessionCollection sessions = GetTradingSessions( date );

			return ( sessions != null && sessions.Count > 0 );
		}

		public virtual Day this[DateTime date]
		{
			get
			{
				// A holiday gets its stored name. A weekday with sessions gives a WorkingDay.
				// Anything else becomes a Holiday named "No Trading Sessions".
				if( IsHoliday( date ) )
					return new Holiday( date.Month, date.Day, _holidays[new MonthAndDay( date.Month, date.Day )] );

				TradingSessionCollection sessions = GetTradingSessions( date );

				if( sessions != null && sessions.Count > 0 )
				{
					return new WorkingDay( date.Month, date.Day, sessions );
				}

				return new Holiday( date.Month, date.Day, "No Trading Sessions" );
			}
		}

		/// <summary>
		/// Each session is weighted by its 1-based position, so order changes the result. Two
		/// sessions with hashes h1 and h2 add h1*1 + h2*2. Holiday names then add on in the same
		/// way, and the long total is hashed.
		/// </summary>
		public override int GetHashCode()
		{
			long num = 0;

			for( int index = 0; index < _trading_sessions.Count; index++ )
			{
				num += _trading_sessions[index].GetHashCode() * ( index + 1 );
			}

			IList days = _holidays.GetValueList();

			for (int index = 0; index < _holidays.Count; index++)
			{
				num += days[index].GetHashCode() * ( index + 1 );
			}

			return num.GetHashCode();
		}

		public TradingSession GetClosestFirstTradingSession( DateTime date )
		{
			// Only the weekday counts, so the time and year of date don't matter. The search moves
			// forward a day at a time. It returns null when there are no sessions at all.
			if( _trading_sessions.Count > 0 )
			{
				for( ; ; )
				{
					TradingSession session = _trading_sessions.GetFirstTradingSession( date.DayOfWeek );

					if( session != null )
						return session;

					date = date.AddDays( 1 );
				}
			}

			return null;
		}

		public TradingSession GetClosestLastTradingSession( DateTime date )
		{
			// Same as the search above but moving backward.
			if( _trading_sessions.Count > 0 )
			{
				for( ; ; )
				{
					TradingSession session = _trading_sessions.GetLastTradingSession( date.DayOfWeek );

					if( session != null )
						return session;

					date = date.AddDays( -1 );
				}
			}

			return null;
		}

		/// <summary>
		/// Walks backwards, for at most two weeks, until the last session of some day differs from
		/// the first one found; the first day may have no session.
		/// </summary>
		public TradingSession GetPreviousTradingSession( DateTime date )
		{
			TradingSession firstTradingSession = null;

			if( _trading_sessions.Count > 0 )
			{
				// A week to find the first session and another to cover every weekday after it.
				for( int day = 0; day < 14; day++ )
				{
					// The first non-null session found becomes the reference. Sessions are
					// compared by reference. For example, Tuesday gives A and Monday gives B, so B
					// is returned. Null comes back if every day gives null or A.
					TradingSession session = _trading_sessions.GetLastTradingSession( date.DayOfWeek );

					if( firstTradingSession == null )
						firstTradingSession = session;

					if( firstTradingSession != null && session != null && session != firstTradingSession )
						return session;

					date = date.AddDays( -1 );
				}
			}

			return null;
		}

		/// <summary>
		/// Uses the weekday of date as given, with no time-zone conversion.
		/// </summary>
		public TradingSessionCollection GetTradingSessions( DateTime date )
		{
			return _trading_sessions.GetTradingSessionsByDayOfWeek( date.DayOfWeek );
		}

		public TradingSession GetTradingSession( DateTime universalTime )
		{
			// The local weekday picks the candidate sessions, but each candidate is tested against
			// the universal time.
			DateTime localTime = TimeZone.ToLocalTime( universalTime );
			TradingSessionCollection sessions = _trading_sessions.GetTradingSessionsByDayOfWeek( localTime.DayOfWeek );

			if( sessions != null )
			{
				for( int i = 0; i < sessions.Count; i++ )
				{
					if( sessions[i].IsInTradingSession( universalTime ) )
					{
						return sessions[i];
					}
				}
			}

			return null;
		}

		/// <summary>
		/// True only when a session of the local weekday contains the given universal time.
		/// </summary>
		public bool IsInSomeTradingSession( DateTime universalTickTime )
		{
			TradingSession session = GetTradingSession( universalTickTime );

			if( session == null || !session.IsInTradingSession( universalTickTime ) )
				return false;

			return true;
		}
	}

	#endregion

	#region FlatCalendar

	public class FlatCalendar : Calendar
	{
		/// <summary>
		/// One zero-offset zone shared by every FlatCalendar.
		/// </summary>
		private static CustomTimeZone UniversalTimeZone = new CustomTimeZone("UniversalTimeZone", "UniversalTimeZone",0);

		#region public FlatCalendar()

		/// <summary>
		/// Each weekday gets one session from 0:00 to 24:00 in the zero-offset zone, so every date
		/// has sessions.
		/// </summary>
		public FlatCalendar()
			: base(
				new TradingSessionCollection(new TradingSession[]
					{new TradingSession(UniversalTimeZone, DayOfWeek.Sunday, 0, 0, DayOfWeek.Sunday, 24, 0),
						new TradingSession(UniversalTimeZone, DayOfWeek.Monday, 0, 0, DayOfWeek.Monday, 24, 0),
						new TradingSession(UniversalTimeZone, DayOfWeek.Tuesday, 0, 0, DayOfWeek.Tuesday, 24, 0),
						new TradingSession(UniversalTimeZone, DayOfWeek.Wednesday, 0, 0, DayOfWeek.Wednesday, 24, 0),
						new TradingSession(UniversalTimeZone, DayOfWeek.Thursday, 0, 0, DayOfWeek.Thursday, 24, 0),
						new TradingSession(UniversalTimeZone, DayOfWeek.Friday, 0, 0, DayOfWeek.Friday, 24, 0),
						new TradingSession(UniversalTimeZone, DayOfWeek.Saturday, 0, 0, DayOfWeek.Saturday, 24, 0)}),
				UniversalTimeZone)
		{}

		#endregion

		/// <summary>
		/// With no holidays and no weekends, every date is a working day and a business day.
		/// </summary>
		public override bool IsHoliday(DateTime date)
		{
			return false;
		}

		public override bool IsWeekend(DateTime date)
		{
			return false;
		}
	}

	#endregion
}
