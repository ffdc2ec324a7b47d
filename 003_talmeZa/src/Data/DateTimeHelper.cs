/*
 * Encodes dates as (year - 1900) * 10000 + month * 100 + day and times as hour * 100 + minute, and
 * converts both back. On the date side DateTime.MinValue and 0 map to each other.
 */
using System;

namespace talmeZa.Data
{
	public static class DateTimeHelper
	{
		private const double HoursInMinute = 1/60.0;

		public static int ConvertToYYYMMDD(this DateTime dateTime)
		{
			if (dateTime == DateTime.MinValue)
			{
				return 0;
			}
			int year = dateTime.Year - 1900;
			int day = dateTime.Day;
			return (year * 100 + dateTime.Month) * 100 + day;
		}

		public static int ConvertToHHMM(this DateTime dateTime)
		{
			if (dateTime == DateTime.MinValue)
			{
				return 0;
			}
			int hour = dateTime.Hour;
			int minute = dateTime.Minute;
			return (hour * 100 + minute);
		}

		public static int ConvertToHHMM(this TimeSpan timeSpan)
		{
			int hour = timeSpan.Hours;
			int minute = timeSpan.Minutes;
			return (hour * 100 + minute);
		}

		/// <summary>
		/// For 1500 minutes, HH is 25 and MM is 0, and HH % 24 gives 100.
		/// </summary>
		public static int ConvertMinutesToTime(double Minutes)
		{
			int HH = (int)Math.Truncate(Minutes * HoursInMinute);
			int MM = (int)Minutes - 60 * HH;
			return (HH % 24 * 100 + MM);
		}
		public static int ConvertJulianToDate(double date)
		{
			return ConvertToYYYMMDD(DateTime.FromOADate(date));
		}

		/// <summary>
		/// Truncates the OLE Automation day number to whole days.
		/// </summary>
		public static int ConvertDateToJulian(double date)
		{
			return (int)ConvertYYYMMDDToDateTime((int)date).ToOADate();
		}
		public static DateTime ConvertYYYMMDDToDateTime(this int date)
		{
			if (date == 0)
			{
				return DateTime.MinValue;
			}
			int year = date/10000;
			int month = (date/100) % 100;
			int day = date % 100;
			return new DateTime(year + 1900, month, day);
		}

		public static TimeSpan ConvertHHMMToTimeSpan(this int time)
		{
			// % 100 keeps only two hour digits; 2530 gives hour 25, which TimeSpan accepts as one
			// day and one hour.
			int hour = (time / 100) % 100;
			int min = time % 100;
			return new TimeSpan(hour, min, 0);
		}
	}
}
