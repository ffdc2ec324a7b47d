using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Globalization;
using System.Collections.Generic;

using talmeZa.Data;
using talmeZa.Data.Collections;
using talmeZa.Instruments;

namespace drameNo.DataBase
{
	/// <summary>
	/// The local store of bars, one folder per local instrument id under the data base folder.
	/// Each bar type and interval has its own comma-separated file ("Intraday_1.csv": a header
	/// line, then one bar a line: start date and time, end date and time, open, high, low, close,
	/// volume, open interest, in the instrument's time) and a file of the time intervals the
	/// providers delivered completely ("Intraday_1.intervals": from, to).
	/// </summary>
	public class DataStorage
	{
		private const string Header = "Date,Time,End Date,End Time,Open,High,Low,Close,Volume,Open Interest";
		private const string TimeFormat = "HH:mm:ss.FFF";
		private static readonly object _lock = new object();
		private static string _folder;

		private DataStorage()
		{
		}

		public static void Initialize()
		{
			_folder = PlatformDataBase.Folder + "Bars\\";
			Directory.CreateDirectory(_folder);
		}

		private static string InstrumentFolder(int instrumentId)
		{
			if (_folder == null)
				Initialize();
			return _folder + instrumentId.ToString(CultureInfo.InvariantCulture) + "\\";
		}

		private static string FileName(int instrumentId, BarType barType, int intervalMultiplier, string extension)
		{
			return InstrumentFolder(instrumentId) + barType.ToString() + "_" + intervalMultiplier.ToString(CultureInfo.InvariantCulture) + extension;
		}

		#region Loading

		/// <summary>
		/// Bars stored for the instrument up to endTime (a time without time of day stands for the
		/// whole day, as the data range's end date does): the last BarsBack less barsAlreadyLoaded
		/// of them for a bars-back range, those after the range's start date otherwise. Bars stored
		/// only at interval 1 are joined to the interval asked for when joinBars is set. isInCache
		/// tells that bars were found and, with loadOnlyIfAllBarsExist, that the store holds the
		/// whole range: enough bars, or a delivered interval covering the dates.
		/// </summary>
		public static BarCollection LoadBarsAtLeft(int instrumentId, Instrument instrument, BarType barType, int intervalMultiplier, DateTime endTime, InstrumentDataRange range, out bool isInCache, bool joinBars, int barsAlreadyLoaded, bool loadOnlyIfAllBarsExist, EventWaitHandle shutdownEvent)
		{
			isInCache = false;
			if (shutdownEvent != null && shutdownEvent.WaitOne(0, false))
				return null;

			int storedInterval;
			BarCollection stored = Read(instrumentId, instrument, barType, intervalMultiplier, joinBars, out storedInterval);
			if (stored == null)
				return null;

			DateTime last = LastTime(endTime);
			BarCollection bars = BarFactory.CreateUnrestrictedBarCollection(instrument, barType, stored.IntervalMultiplier, range.RealTime);
			bool all;
			if (range.DataRangeType == InstrumentDataRangeType.BarsBack)
			{
				int wanted = range.BarsBack - barsAlreadyLoaded;
				int end = 0;
				while (end < stored.Count && stored[end].StartTime <= last)
					end++;
				for (int i = Math.Max(0, end - wanted); i < end; i++)
					bars.Add(stored[i]);
				all = bars.Count >= wanted;
			}
			else
			{
				for (int i = 0; i < stored.Count; i++)
					if (stored[i].StartTime >= range.StartTime && stored[i].StartTime <= last)
						bars.Add(stored[i]);
				all = IsCovered(instrumentId, barType, storedInterval, range.StartTime, last < range.EndTime ? last : range.EndTime);
			}
			isInCache = bars.Count > 0 && (all || !loadOnlyIfAllBarsExist);
			return bars;
		}

		/// <summary>
		/// The bars of the delivered interval that reaches endTime, from its start up to endTime
		/// (none, and isInCache false, when no delivered interval reaches it, so the provider
		/// downloads), and the end time of the last bar stored before endTime (null when nothing
		/// is stored before it). With justReturnEndTime only that end time is looked up and no bars
		/// are returned.
		/// </summary>
		public static BarCollection LoadLastDataInterval(int instrumentId, Instrument instrument, BarType barType, int intervalMultiplier, DateTime endTime, InstrumentDataRange range, out bool isInCache, bool joinBars, int barsAlreadyLoaded, bool loadOnlyIfAllBarsExist, EventWaitHandle shutdownEvent, bool justReturnEndTime, out DateTime? barsAtLeftEndTime)
		{
			isInCache = false;
			barsAtLeftEndTime = null;
			int storedInterval;
			BarCollection stored = Read(instrumentId, instrument, barType, intervalMultiplier, joinBars, out storedInterval);
			DateTime last = LastTime(endTime);
			int end = 0;
			while (stored != null && end < stored.Count && stored[end].StartTime <= last)
				end++;
			if (end == 0)
				return null;

			Bar lastBar = stored[end - 1];
			barsAtLeftEndTime = lastBar.EndTime;
			isInCache = true;
			if (justReturnEndTime)
				return null;

			DateTime? from = null;
			foreach (DateTime[] interval in ReadIntervals(instrumentId, barType, storedInterval))
				if (interval[0] <= lastBar.StartTime && interval[1] >= last)
					from = interval[0];
			isInCache = from.HasValue;
			if (!isInCache)
				return null;
			BarCollection bars = BarFactory.CreateUnrestrictedBarCollection(instrument, barType, stored.IntervalMultiplier, range.RealTime);
			for (int i = 0; i < end; i++)
				if (stored[i].StartTime >= from)
					bars.Add(stored[i]);
			return bars;
		}

		private static DateTime LastTime(DateTime endTime)
		{
			return endTime.TimeOfDay == TimeSpan.Zero ? endTime.AddDays(1).AddMilliseconds(-1) : endTime;
		}

		/// <summary>
		/// The stored bars at the interval asked for, or, when only interval 1 is stored, those
		/// joined to it (intraday and second bars). Null when nothing is stored.
		/// </summary>
		private static BarCollection Read(int instrumentId, Instrument instrument, BarType barType, int intervalMultiplier, bool joinBars, out int storedInterval)
		{
			storedInterval = intervalMultiplier;
			string file = FileName(instrumentId, barType, intervalMultiplier, ".csv");
			bool join = false;
			if (!File.Exists(file) && intervalMultiplier != 1 && joinBars && (barType == BarType.Intraday || barType == BarType.Second))
			{
				storedInterval = 1;
				file = FileName(instrumentId, barType, 1, ".csv");
				join = true;
			}
			BarCollection bars;
			lock (_lock)
			{
				if (!File.Exists(file))
					return null;
				bars = ReadFile(file, instrument, barType, storedInterval);
			}
			return join ? bars.Join(intervalMultiplier) : bars;
		}

		private static BarCollection ReadFile(string file, Instrument instrument, BarType barType, int intervalMultiplier)
		{
			CSVBarsLoader loader = new CSVBarsLoader();
			loader.FieldBindings = new FieldBinding[] {
				new FieldBinding(BarDataType.StartDate, "yyyy-MM-dd"), new FieldBinding(BarDataType.StartTime, TimeFormat),
				new FieldBinding(BarDataType.Date, "yyyy-MM-dd"), new FieldBinding(BarDataType.Time, TimeFormat),
				new FieldBinding(BarDataType.Open), new FieldBinding(BarDataType.High), new FieldBinding(BarDataType.Low),
				new FieldBinding(BarDataType.Close), new FieldBinding(BarDataType.Volume), new FieldBinding(BarDataType.OpenInterest) };
			using (StreamReader reader = new StreamReader(file))
			{
				return loader.GetBars(reader, instrument, barType, intervalMultiplier, 1, 1, 2, InstrumentTimeZoneType.Exchange);
			}
		}

		private static List<DateTime[]> ReadIntervals(int instrumentId, BarType barType, int intervalMultiplier)
		{
			List<DateTime[]> intervals = new List<DateTime[]>();
			string file = FileName(instrumentId, barType, intervalMultiplier, ".intervals");
			lock (_lock)
			{
				if (!File.Exists(file))
					return intervals;
				foreach (string line in File.ReadAllLines(file))
				{
					string[] times = line.Split(',');
					if (times.Length == 2)
						intervals.Add(new DateTime[] { ParseTime(times[0]), ParseTime(times[1]) });
				}
			}
			return intervals;
		}

		private static bool IsCovered(int instrumentId, BarType barType, int intervalMultiplier, DateTime from, DateTime to)
		{
			foreach (DateTime[] interval in ReadIntervals(instrumentId, barType, intervalMultiplier))
				if (interval[0] <= from && interval[1] >= to)
					return true;
			return false;
		}

		#endregion

		#region Storing

		/// <summary>
		/// Adds the bars to the stored ones of their type and interval. A stored bar with the same
		/// start time is kept unless overwrite is set. With lastBarIsOpen the last bar, still being
		/// formed, is left out.
		/// </summary>
		public static void StoreBars(int instrumentId, BarCollection bars, InstrumentDataRange range, bool overwrite, bool lastBarIsOpen)
		{
			int count = lastBarIsOpen ? bars.Count - 1 : bars.Count;
			if (count <= 0)
				return;

			string file = FileName(instrumentId, bars.BarType, bars.IntervalMultiplier, ".csv");
			lock (_lock)
			{
				SortedDictionary<DateTime, Bar> all = new SortedDictionary<DateTime, Bar>();
				if (File.Exists(file))
				{
					BarCollection stored = ReadFile(file, bars.Instrument, bars.BarType, bars.IntervalMultiplier);
					for (int i = 0; i < stored.Count; i++)
						all[stored[i].StartTime] = stored[i];
				}
				int changed = 0;
				for (int i = 0; i < count; i++)
				{
					if (overwrite || !all.ContainsKey(bars[i].StartTime))
					{
						all[bars[i].StartTime] = bars[i];
						changed++;
					}
				}
				if (changed == 0)
					return;

				StringBuilder text = new StringBuilder(Header + "\n");
				foreach (Bar bar in all.Values)
				{
					text.AppendFormat(CultureInfo.InvariantCulture, "{0},{1},{2:R},{3:R},{4:R},{5:R},{6},{7}\n", FormatTime(bar.StartTime), FormatTime(bar.EndTime),
						bar.Open, bar.High, bar.Low, bar.Close, bar.Volume, bar.OpenInterest);
				}
				Directory.CreateDirectory(InstrumentFolder(instrumentId));
				File.WriteAllText(file, text.ToString());
			}
		}

		/// <summary>
		/// Records the time the bars cover as delivered completely: from the range's start date
		/// (the first bar for a bars-back range) to the range's end, or to the last bar's end in
		/// real time. With lastBarIsOpen the interval ends where the last bar starts.
		/// </summary>
		public static void StoreInterval(int instrumentId, BarCollection bars, InstrumentDataRange range, bool lastBarIsOpen)
		{
			if (bars.Count == 0)
				return;

			Bar last = bars[bars.Count - 1];
			DateTime from = range.DataRangeType == InstrumentDataRangeType.BarsBack ? bars[0].StartTime : range.StartTime;
			DateTime to = lastBarIsOpen ? last.StartTime : (range.RealTime ? last.EndTime : range.EndTime);
			lock (_lock)
			{
				Directory.CreateDirectory(InstrumentFolder(instrumentId));
				File.AppendAllText(FileName(instrumentId, bars.BarType, bars.IntervalMultiplier, ".intervals"), FormatTime(from) + "," + FormatTime(to) + "\n");
			}
		}

		public static void DeleteInstrumentData(int instrumentId)
		{
			lock (_lock)
			{
				string folder = InstrumentFolder(instrumentId);
				if (Directory.Exists(folder))
					Directory.Delete(folder, true);
			}
		}

		private static string FormatTime(DateTime time)
		{
			return time.ToString("yyyy-MM-dd " + TimeFormat, CultureInfo.InvariantCulture);
		}

		private static DateTime ParseTime(string text)
		{
			return DateTime.ParseExact(text, "yyyy-MM-dd " + TimeFormat, CultureInfo.InvariantCulture);
		}

		#endregion
	}
}
