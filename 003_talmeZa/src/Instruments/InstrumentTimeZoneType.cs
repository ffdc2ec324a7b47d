using System;

namespace talmeZa.Instruments
{
	/// <summary>
	/// Local is 1 and GMT is 3, so the value 2 is unused.
	/// </summary>
	public enum InstrumentTimeZoneType
	{
		/// <summary>
		/// Time is in Instrument's exchange time zone.
		//  For example time in GMT +0100: 23:00 Sunday - 07:00 Friday. DateTime.UtcNow/Now should give the same result
		/// </summary>
		Exchange,
		/// <summary>
		/// Time is in local time zone of a computer OS.
		//  For example time in Moscow, Russia GMT +0300: 01:00 Monday - 09:00 Saturday. DateTime.Now should give 
		/// the above result while DateTime.UtcNow - something different
		/// </summary>
		Local,
		/// <summary>
		/// Time is in Greenwich Mean Time.
		/// </summary>
		GMT = 3,
	}
}
