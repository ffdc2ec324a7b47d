using System;
using talmeZa.Analysis.ValueSeries;

namespace talmeZa.Data
{
	/// <summary>
	/// Stores a date as the integer (year - 1900) * 10000 + month * 100 + day; 0 stands for
	/// DateTime.MinValue.
	/// </summary>
	public class ConvertibleDate
	{
		/// <summary>
		/// Implicit conversion from DateTime to ConvertibleDate
		/// </summary>
		public static implicit operator ConvertibleDate(DateTime dateTime)
		{
			return new ConvertibleDate() {_date_value = dateTime.ConvertToYYYMMDD()};
		}
		/// <summary>
		/// Implicit conversion from ConvertibleDate to DateTime
		/// </summary>
		public static implicit operator DateTime(ConvertibleDate dateTime)
		{
			return dateTime._date_value.ConvertYYYMMDDToDateTime();
		}
		/// <summary>
		/// Implicit conversion from double value in YYYMMDD to ConvertibleDate
		/// </summary>
		public static implicit operator ConvertibleDate(double dateValue)
		{
			// Fractional parts are truncated, not rounded.
			return new ConvertibleDate() { _date_value = (int)dateValue };
		}
		/// <summary>
		/// Implicit conversion from ConvertibleDate to double value in YYYMMDD
		/// </summary>
		public static implicit operator double(ConvertibleDate dateTime)
		{
			return dateTime._date_value;
		}
		/// <summary>
		/// Implicit conversion from ConvertibleDate to DoubleSeries value in YYYMMDD
		/// </summary>
		public static implicit operator DoubleSeries(ConvertibleDate dateTime)
		{
			// Becomes a constant series through DoubleSeries' conversion from a number.
			return dateTime._date_value;
		}
		/// <summary>
		/// Implicit conversion from int value in YYYMMDD to ConvertibleDate
		/// </summary>
		public static implicit operator ConvertibleDate(int dateValue)
		{
			return new ConvertibleDate() { _date_value = dateValue };
		}
		/// <summary>
		/// Implicit conversion from ConvertibleDate to int value in YYYMMDD
		/// </summary>
		public static implicit operator int(ConvertibleDate dateTime)
		{
			return dateTime._date_value;
		}
		/// <summary>
		/// Implicit conversion from ConvertibleDate to IntegerSeries value in YYYMMDD
		/// </summary>
		public static implicit operator IntegerSeries(ConvertibleDate dateTime)
		{
			return dateTime._date_value;
		}
		private int _date_value;
	}
}
