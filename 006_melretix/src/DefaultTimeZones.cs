/*
 * Builds a fixed table of named time zones with their UTC offsets and daylight-saving flags, and
 * answers lookups on it. The constructor fills a Hashtable keyed by description through
 * AddTimeZoneInfo, so every instance holds the same entries, and nothing adds or removes any
 * afterwards. Callers read a zone by its exact description, by the nearest offset, or as an array
 * ordered by offset. The nested comparer produces that ordering without touching the table.
 */
namespace melretix
{   
	using System;
	using System.Collections;

	/// <summary>
	/// Creates all of the default TimeZoneInfo objects
	/// and maintains a collection of the items by their
	/// descriptions.
	/// </summary>
	public class DefaultTimeZones
	{
		// the collection of added time zone infos is kept internally
		private Hashtable timeZoneItems = new Hashtable();

		/// <summary>
		/// The constructor will initialize the zones
		/// in the collection
		/// </summary>
		public DefaultTimeZones()
		{
			// create all of the defaults
			AddDefaultTimeZoneInfos();
		}

		/// <summary>
		/// You may also use this indexer to access time zones by their
		/// descriptions
		/// </summary>
		public TimeZoneInfo this[String description]
		{
			// Exact, case-sensitive key match on the description; Hashtable returns null rather
			// than throwing when no zone has that description.
			get { return (TimeZoneInfo) timeZoneItems[description]; }
		}

		/// <summary>
		/// You may access a specific time zone by its UtcOffset
		/// </summary>
		public TimeZoneInfo this[TimeSpan utcOffset]
		{
			// Returns the zone whose offset is closest to the requested one, so an offset missing
			// from the table still yields a zone; for example +05:40 is 10 minutes from +05:30 and
			// 5 minutes from +05:45, so the Kathmandu entry wins.
			get
			{
				// look for a match with an initial UtcOffset
				TimeZoneInfo match = null;
				// diff is only read after match has been set, so its starting value never decides
				// the result.
				TimeSpan diff = TimeSpan.Zero;
				TimeSpan other;

				foreach (TimeZoneInfo item in timeZoneItems.Values)
				{
					// The distance is the absolute difference, so offsets above and below the
					// request count alike: -03:00 and -04:00 are both 30 minutes from -03:30.
					other = utcOffset - item.UtcOffset;
					if (other < TimeSpan.Zero) other = -other;

					// The strict less-than keeps the first zone met at a given distance; many
					// zones share an offset and Hashtable enumerates in no defined order, so which
					// one is returned for, say, +01:00 is not fixed.
					if (match == null || other < diff)
					{
						match = item;
						diff = other;
					}
				}
				// Null only when the table is empty, which cannot happen after the constructor has
				// run.
				return match;
			}
		}

		/// <summary>
		/// You may sort the time zones by their UtcOffset.
		/// This sort will not change their order in the collection itself.
		/// </summary>
		public Array SortedTimeZoneInfos
		{
			get
			{
				// A new array is built on each read, so sorting it leaves the Hashtable and
				// earlier results untouched.
				TimeZoneInfo[] array = new TimeZoneInfo[timeZoneItems.Count];

				// copy the time zones to an array
				int i = 0;
				// Values arrive in arbitrary Hashtable order; Array.Sort is not stable, so zones
				// with equal offsets may still come out in any order among themselves.
				foreach (TimeZoneInfo item in timeZoneItems.Values)
					array[i++] = item;

				// sort by UtcOffset
				Array.Sort( array, new TimeZoneInfoComparer() );

				// return the sorted zones
				return array;
			}
		}


		/// <summary>
		/// Adds a time zone info to the collection.
		/// </summary>
		private void AddTimeZoneInfo(string description, TimeSpan utcOffset, bool daylightSavingOption)
		{
			// The description is both the zone's own text and its key, which ties the string
			// indexer to the displayed label.
			TimeZoneInfo item = new TimeZoneInfo(description, utcOffset, daylightSavingOption);
			// Hashtable.Add throws ArgumentException on a key already present, so every
			// description in the default list must be unique or the constructor fails.
			timeZoneItems.Add(description, item);
		}

		/// <summary>
		/// Creates all of the default time zones and adds
		/// them to the collection.
		/// </summary>
		private void AddDefaultTimeZoneInfos()
		{
			// Entries are listed from -12:00 to +13:00 for reading only; the Hashtable keeps no
			// insertion order, which is why SortedTimeZoneInfos sorts.
			AddTimeZoneInfo("(GMT-12:00) International Date Line", new TimeSpan(-12, 0,  0), false);
			AddTimeZoneInfo("(GMT-11:00) MidwWestay Island, Samoa", new TimeSpan(-11, 0,  0), false);
			AddTimeZoneInfo("(GMT-10:00) Hawaii", new TimeSpan(-10, 0,  0), false);
			AddTimeZoneInfo("(GMT-09:00) Alaska", new TimeSpan( -9, 0,  0), true);
			AddTimeZoneInfo("(GMT-08:00) Pacific Time (US & Canada); Tijuana", new TimeSpan( -8, 0,  0), true);
			// Zones with the same offset are separate entries that differ in description and
			// daylight-saving flag, e.g. Arizona without it and Mountain Time with it, both at
			// -07:00.
			AddTimeZoneInfo("(GMT-07:00) Arizona", new TimeSpan( -7, 0,  0), false);
			AddTimeZoneInfo("(GMT-07:00) Chihuahua, La Paz, Mazatlan", new TimeSpan( -7, 0,  0), true);
			AddTimeZoneInfo("(GMT-07:00) Mountain Time (US & Canada)", new TimeSpan( -7, 0,  0), true);
			AddTimeZoneInfo("(GMT-06:00) Central America", new TimeSpan( -6, 0,  0), false);
			AddTimeZoneInfo("(GMT-06:00) Central Time (US & Canada)", new TimeSpan( -6, 0,  0), true);
			AddTimeZoneInfo("(GMT-06:00) Guadalajara, Mexico City, Monterrey", new TimeSpan( -6, 0,  0), true);
			AddTimeZoneInfo("(GMT-06:00) Saskatchewan", new TimeSpan( -6, 0,  0), false);
			AddTimeZoneInfo("(GMT-05:00) Bogota, Lime, Quito", new TimeSpan( -5, 0,  0), false);
			AddTimeZoneInfo("(GMT-05:00) Eastern Time (US & Canada)", new TimeSpan( -5, 0,  0), true);
			AddTimeZoneInfo("(GMT-05:00) Indiana (East)", new TimeSpan( -5, 0,  0), false);
			AddTimeZoneInfo("(GMT-04:00) Atlantic Time (Canada)", new TimeSpan( -4, 0,  0), true);
			AddTimeZoneInfo("(GMT-04:00) Caracas, La Paz", new TimeSpan( -4, 0,  0), false);
			AddTimeZoneInfo("(GMT-04:00) Santiago", new TimeSpan( -4, 0,  0), true);
			// Both components must be negative for a half-hour offset west of Greenwich: -3 hours
			// plus -30 minutes is -03:30, whereas -3 hours plus +30 minutes would give -02:30.
			AddTimeZoneInfo("(GMT-03:30) Newfoundland", new TimeSpan( -3, -30, 0), true);
			AddTimeZoneInfo("(GMT-03:00) Brasilia", new TimeSpan( -3, 0,  0), true);
			AddTimeZoneInfo("(GMT-03:00) Buenos Aires, Georgetown", new TimeSpan( -3, 0,  0), false);
			AddTimeZoneInfo("(GMT-03:00) Greenland", new TimeSpan( -3, 0,  0), true);
			AddTimeZoneInfo("(GMT-02:00) Mid-Atlantic", new TimeSpan( -2, 0,  0), true);
			AddTimeZoneInfo("(GMT-01:00) Azores", new TimeSpan( -1, 0,  0), true);
			AddTimeZoneInfo("(GMT-01:00) Cape Verde Is.", new TimeSpan( -1, 0,  0), false);
			AddTimeZoneInfo("(GMT) Casablance, Monrovia", new TimeSpan( 0, 0,  0), false);
			AddTimeZoneInfo("(GMT) Greenwich Mean Time : Dublin, Edinburgh, Lisbon, London", new TimeSpan( 0, 0,  0), true);
			AddTimeZoneInfo("(GMT+01:00) Amsterdam, Berlin, Bern, Rome, Stockholm, Vienna", new TimeSpan( 1, 0,  0), true);
			AddTimeZoneInfo("(GMT+01:00) Belgrade, Bratislava, Budapest, Ljubljana, Praque", new TimeSpan( 1, 0,  0), true);
			AddTimeZoneInfo("(GMT+01:00) Brussels, Copenhagen, Madrid, Paris", new TimeSpan( 1, 0,  0), true);
			AddTimeZoneInfo("(GMT+01:00) Sarajevo, Skopje, Warsaw, Zagreb", new TimeSpan( 1, 0,  0), true); 
			AddTimeZoneInfo("(GMT+01:00) West Central Africa", new TimeSpan( 1, 0,  0), false);
			AddTimeZoneInfo("(GMT+02:00) Athens, Istanbul, Minsk", new TimeSpan( 2, 0,  0), true);
			AddTimeZoneInfo("(GMT+02:00) Bucharest", new TimeSpan( 2, 0,  0), true);
			AddTimeZoneInfo("(GMT+02:00) Cairo", new TimeSpan( 2, 0,  0), true);
			AddTimeZoneInfo("(GMT+02:00) Harare, Pretoria", new TimeSpan( 2, 0,  0), false);
			AddTimeZoneInfo("(GMT+02:00) Helsinki, Kyiv, Riga, Sofia, Tallinn, Vilnus", new TimeSpan( 2, 0,  0), true);
			AddTimeZoneInfo("(GMT+02:00) Jerusalem", new TimeSpan( 2, 0,  0), false);
			AddTimeZoneInfo("(GMT+03:00) Baghdad", new TimeSpan( 3, 0,  0), true);
			AddTimeZoneInfo("(GMT+03:00) Kuwait, Riyadh", new TimeSpan( 3, 0,  0), false);
			AddTimeZoneInfo("(GMT+03:00) Moscow, St. Petersburg, Volgograd", new TimeSpan( 3, 0,  0), true);
			AddTimeZoneInfo("(GMT+03:00) Nairobi", new TimeSpan( 3, 0,  0), false);
			// East of Greenwich the minute part is positive, so 3 hours plus 30 minutes is +03:30.
			AddTimeZoneInfo("(GMT+03:30) Tehran", new TimeSpan( 3, 30, 0), true);
			AddTimeZoneInfo("(GMT+04:00) Abu Dhabi, Muscat", new TimeSpan( 4, 0,  0), false);
			AddTimeZoneInfo("(GMT+04:00) Baku, Tbilisi, Yerevan", new TimeSpan( 4, 0,  0), true);
			AddTimeZoneInfo("(GMT+04:30) Kabul", new TimeSpan( 4, 30, 0), false);
			AddTimeZoneInfo("(GMT+05:00) Ekaterinburg", new TimeSpan( 5, 0,  0), true);
			AddTimeZoneInfo("(GMT+05:00) Islamabad, Karachi, Tashkent", new TimeSpan( 5, 0,  0), false);
			AddTimeZoneInfo("(GMT+05:30) Chennai, Kolkata, Mumbai, New Delhi", new TimeSpan( 5, 30, 0), false);
			AddTimeZoneInfo("(GMT+05:45) Kathmandu", new TimeSpan( 5, 45, 0), false);
			AddTimeZoneInfo("(GMT+06:00) Almaty, Novosibirsk", new TimeSpan( 6, 0,  0), true);
			AddTimeZoneInfo("(GMT+06:00) Astana, Dhaka", new TimeSpan( 6, 0,  0), false);
			AddTimeZoneInfo("(GMT+06:00) Sri Jayawardenepura", new TimeSpan( 6, 0,  0), false);
			AddTimeZoneInfo("(GMT+06:30) Rangoon", new TimeSpan( 6, 30, 0), false);
			AddTimeZoneInfo("(GMT+07:00) Bangkok, Hanoi, Jakarta", new TimeSpan( 7, 0,  0), false);
			AddTimeZoneInfo("(GMT+07:00) Krasnoyarsk", new TimeSpan( 7, 0,  0), true);
			AddTimeZoneInfo("(GMT+08:00) Beijing, Chongqing, Hong Kong, Urumqi", new TimeSpan( 8, 0,  0), false);
			AddTimeZoneInfo("(GMT+08:00) Irkutsk, Ulaan Bataar", new TimeSpan( 8, 0,  0), true);
			AddTimeZoneInfo("(GMT+08:00) Kuala Lumpur, Singapore", new TimeSpan( 8, 0,  0), false);
			AddTimeZoneInfo("(GMT+08:00) Perth", new TimeSpan( 8, 0,  0), false);
			AddTimeZoneInfo("(GMT+08:00) Taipei", new TimeSpan( 8, 0,  0), false);
			AddTimeZoneInfo("(GMT+09:00) Osaka, Sapporo, Tokyo", new TimeSpan( 9, 0,  0), false);
			AddTimeZoneInfo("(GMT+09:00) Seoul", new TimeSpan( 9, 0,  0), false);
			AddTimeZoneInfo("(GMT+09:00) Yakutsk", new TimeSpan( 9, 0,  0), true);
			AddTimeZoneInfo("(GMT+09:30) Adelaide", new TimeSpan( 9, 30, 0), true);
			AddTimeZoneInfo("(GMT+09:30) Darwin", new TimeSpan( 9, 30, 0), false);
			AddTimeZoneInfo("(GMT+10:00) Brisbane", new TimeSpan(10, 0,  0), false);
			AddTimeZoneInfo("(GMT+10:00) Canberra, Melbourne, Sydney", new TimeSpan(10, 0,  0), true);
			AddTimeZoneInfo("(GMT+10:00) Guam, Port Moresby", new TimeSpan(10, 0,  0), false);
			AddTimeZoneInfo("(GMT+10:00) Hobart", new TimeSpan(10, 0,  0), true);
			AddTimeZoneInfo("(GMT+10:00) Vladivostok", new TimeSpan(10, 0,  0), true);
			AddTimeZoneInfo("(GMT+11:00) Magadan, Solomon Is., New Caledonia", new TimeSpan(11, 0,  0), false);
			AddTimeZoneInfo("(GMT+12:00) Auckland, Wellington", new TimeSpan(12, 0,  0), true);
			AddTimeZoneInfo("(GMT+12:00) Fiji, Kamchatka, Marshall Is.", new TimeSpan(12, 0,  0), false);
			// The table ends at +13:00, so an offset request of +14:00 resolves to this entry as
			// the nearest one.
			AddTimeZoneInfo("(GMT+13:00) Nuku'alofa", new TimeSpan(13, 0,  0), false);
		}

		/// <summary>
		/// Compares two TimeZoneInfo objects by their UtcOffset.
		/// </summary>
		class TimeZoneInfoComparer : IComparer
		{
			/// <summary>
			/// Orders by UtcOffset alone, so zones with equal offsets compare as 0.
			/// </summary>
			public virtual int Compare(Object x, Object y)
			{
				// The casts cannot fail from SortedTimeZoneInfos, which only sorts a TimeZoneInfo
				// array.
				TimeZoneInfo cx = (TimeZoneInfo) x;
				TimeZoneInfo cy = (TimeZoneInfo) y;

				// compare the UtcOffsets
				return cx.UtcOffset.CompareTo(cy.UtcOffset);
			}
		}
	}
}
