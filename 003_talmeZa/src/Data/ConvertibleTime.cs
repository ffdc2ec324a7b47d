using System;
using talmeZa.Analysis.ValueSeries;

namespace talmeZa.Data
{
	/// <summary>
	/// Stores a time of day as hour * 100 + minute; seconds are lost. DateTime.MinValue maps to 0,
	/// the same as midnight.
	/// </summary>
	public class ConvertibleTime
	{
		/// <summary>
		/// Implicit conversion from DateTime to ConvertibleTime
		/// </summary>
		public static implicit operator ConvertibleTime(DateTime dateTime)
		{
			return new ConvertibleTime() {_time_value = dateTime.ConvertToHHMM()};
		}
		/// <summary>
		/// Implicit conversion from ConvertibleTime to TimeSpan
		/// </summary>
		public static implicit operator TimeSpan(ConvertibleTime dateTime)
		{
			return dateTime._time_value.ConvertHHMMToTimeSpan();
		}
		/// <summary>
		/// Implicit conversion from double value in HHMM to ConvertibleTime
		/// </summary>
		public static implicit operator ConvertibleTime(double dateValue)
		{
			// Fractional parts are truncated, not rounded.
			return new ConvertibleTime() { _time_value = (int)dateValue };
		}
		/// <summary>
		/// Implicit conversion from ConvertibleTime to double value in HHMM
		/// </summary>
		public static implicit operator double(ConvertibleTime dateTime)
		{
			return dateTime._time_value;
		}
		/// <summary>
		/// Implicit conversion from ConvertibleTime to DoubleSeries value in HHMM
		/// </summary>
		public static implicit operator DoubleSeries(ConvertibleTime dateTime)
		{
			return dateTime._time_value;
		}
		/// <summary>
		/// Implicit conversion from int value in HHMM  to ConvertibleTime
		/// </summary>
		public static implicit operator ConvertibleTime(int dateValue)
		{
			return new ConvertibleTime() { _time_value = dateValue };
		}
		/// <summary>
		/// Implicit conversion from ConvertibleTime to int value in HHMM
		/// </summary>
		public static implicit operator int(ConvertibleTime dateTime)
		{
			return dateTime._time_value;
		}
		/// <summary>
		/// Implicit conversion from ConvertibleTime to IntegerSeries value in HHMM
		/// </summary>
		public static implicit operator IntegerSeries(ConvertibleTime dateTime)
		{
			return dateTime._time_value;
		}
		private int _time_value;
	}
}
