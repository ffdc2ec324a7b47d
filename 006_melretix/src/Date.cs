/*
 * Wraps a DateTime with its time of day forced to midnight, built from an existing DateTime or
 * from year, month and day, and converts back to DateTime implicitly.
 */
using System;

namespace melretix
{
	/// <summary>
	/// Date implements a date object without time.
	/// </summary>
	public class Date
	{
		private DateTime _date_time;

		public Date(DateTime dateTime)
		{
			// Only year, month and day are kept, so a value at 14:30 becomes the same day at
			// 00:00:00.000 with DateTimeKind.Unspecified.
			_date_time = new DateTime(
				dateTime.Year, 
				dateTime.Month, 
				dateTime.Day, 
				0, 0, 0, 0);
		}
		//---------------------------------

		public Date(int year, int month, int day)
		{
			_date_time = new DateTime(
				year,
				month,
				day,
				0, 0, 0, 0);
		}
		//---------------------------------

		public static implicit operator DateTime(Date date)
		{
			return date._date_time;
		}
		//---------------------------------
	}
}
