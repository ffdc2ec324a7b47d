using System;

namespace melretix
{
	/// <summary>
	/// Which matching weekday of the month a daylight saving change falls on. CustomTimeZone counts
	/// values up to 4 from the first of the month; a larger value means the last one of the month.
	/// Some callers name the weeks First/Second, others FirstWeek/SecondWeek: both are the same week.
	/// </summary>
	public enum DaylightSavingWeek
	{
		First = 1,
		Second = 2,
		Last = 5,
		FirstWeek = First,
		SecondWeek = Second,
	}

	/// <summary>
	/// The yearly daylight saving rule of a CustomTimeZone: the local times at which the daylight
	/// period starts and ends, and its shift in minutes.
	/// </summary>
	[Serializable]
	public class DaylightSavingSettings
	{
		public int DaylightSavingDelta { get; set; }

		public int StartMonth { get; set; }
		public DaylightSavingWeek StartDaylightSavingWeek { get; set; }
		public DayOfWeek StartDayOfWeek { get; set; }
		public int StartHour { get; set; }
		public int StartMinute { get; set; }
		public int StartSecond { get; set; }
		public int StartMillisecond { get; set; }

		public int EndMonth { get; set; }
		public DaylightSavingWeek EndDaylightSavingWeek { get; set; }
		public DayOfWeek EndDayOfWeek { get; set; }
		public int EndHour { get; set; }
		public int EndMinute { get; set; }
		public int EndSecond { get; set; }
		public int EndMillisecond { get; set; }
	}
}
