/*
 * Holds a time zone's description, UTC offset and daylight-saving flag. All three are set once in
 * the constructor and exposed through read-only properties.
 */
using System;

namespace melretix
{
	/// <summary>
	/// Inside namespace melretix, the unqualified name resolves to this class, not to
	/// System.TimeZoneInfo.
	/// </summary>
	public class TimeZoneInfo
	{
		private string _description;
		public string Description
		{
			get
			{
				return _description;
			}
		}

		private TimeSpan _utc_offset;
		public TimeSpan UtcOffset
		{
			get
			{
				return _utc_offset;
			}
		}

		private bool _daylight_saving_option;
		public bool DaylightSavingOption
		{
			get
			{
				return _daylight_saving_option;
			}
		}


		public TimeZoneInfo(string description, TimeSpan utcOffset, bool daylightSavingOption)
		{
			this._description = description;
			this._utc_offset = utcOffset;
			this._daylight_saving_option = daylightSavingOption;
		}
	}
}
