#region using

using System;

#endregion using

namespace talmeZa.Instruments
{
	public class Exchange
	{
		#region Construction

		/// <summary>
		/// A null calendar is replaced with a FlatCalendar, so Calendar is never null.
		/// </summary>
		public Exchange( string abbreviation, string description, TimeZone timeZone, Calendar calendar )
		{
			_abbreviation = abbreviation;
			_description = description;
			_time_zone = timeZone;
			if( calendar != null )
				_calendar = calendar;
			else
				_calendar = new FlatCalendar();
		}

		#endregion Construction

		#region Public Members

		private string _abbreviation;
		public static readonly string UndefinedStringName = "Undefined";

		public string Abbreviation
		{
			get
			{
				return _abbreviation;
			}
		}

		private string _description;
		public string Description
		{
			get
			{
				return _description;
			}
		}

		private TimeZone _time_zone;
		public TimeZone TimeZone
		{
			get
			{
				return _time_zone;
			}
		}

		private Calendar _calendar;
		public Calendar Calendar
		{
			get
			{
				return _calendar;
			}
		}

		#endregion Public Members

		public override string ToString()
		{
			return _abbreviation;
		}

		/// <summary>
		/// Equality compares only abbreviation and description; time zone and calendar are ignored.
		/// Two nulls are equal, null and non-null are not.
		/// </summary>
		public static bool operator == ( Exchange e1, Exchange e2 )
		{
			// проверяем, а не один ли и тот же объект мы проверяем?
			if( (object)e1 == (object)e2 )
				return true;

			// проверяем стороны равенства... только, если объекты не нули!
			if( null != (object)e1 && null != (object)e2 )
			{ // они не ноль... так проверяем свойства сравнения
				if( e1.Abbreviation == e2.Abbreviation )
					if( e1.Description == e2.Description )
						return true;
			}

			return false;
		}

		public static bool operator != ( Exchange e1, Exchange e2 )
		{
			return !( e1 == e2 );
		}

		/// <summary>
		/// The hash uses only abbreviation and description, so two exchanges that are equal under ==
		/// produce the same hash code.
		/// </summary>
		public override int GetHashCode()
		{
			return
				(
					( Abbreviation + Description ).GetHashCode()
				);
		}

		public override bool Equals( object obj )
		{
			// The cast turns a non-Exchange into null, which then compares unequal.
			if( obj == null || !( this == obj as Exchange ) )
				return false;
			else
				return true;
		}
	}
}
