/*
 * Tracks how much of a historical bar request has been loaded. Create picks a subclass from the
 * request's range type and bar type, then SetHistoricalRequest stores the request and the
 * instrument calendar; subclasses override it to read their thresholds before calling the base
 * version. Bars pass through AddBar or AddBars, where CheckBar drops nulls, bars outside every
 * trading session and bars starting after the range end. Each subclass counts the remaining bars
 * in its own way, and IsAllBarsLoaded compares that count with the request.
 */
#region

using System;
using melretix;
using melretix.Collections.Generic;
using talmeZa.Data.Collections;
using talmeZa.Instruments;

#endregion

namespace talmeZa.Data.Providers
{
	public abstract class LoadedBarsCounter
	{
		/// <summary>
		/// Null until SetHistoricalRequest runs; because that method is protected, Create is the
		/// way to get a counter with these set.
		/// </summary>
		protected BarRequest HistoricalBarRequest;
		protected Calendar Calendar;

		public abstract void AddBar(Bar bar);
		public abstract bool IsAllBarsLoaded { get; }
		public abstract int BarsCount { get; }

		public virtual int RealBarsCount
		{
			get { return BarsCount; }
		}

		protected virtual LoadedBarsCounter SetHistoricalRequest(BarRequest historicalBarRequest)
		{
			HistoricalBarRequest = historicalBarRequest;
			Calendar = historicalBarRequest.Instrument.Calendar;
			return this;
		}

		public static LoadedBarsCounter Create(BarRequest historicalBarRequest)
		{
			InstrumentDataRangeType dataRangeType = historicalBarRequest.DataRange.DataRangeType;
			// BarsBack ranges are split by bar type: volume and range requests count built bars
			// from accumulated data, and every other type counts bars directly. Any other range
			// type uses the time-interval counter.
			if (dataRangeType == InstrumentDataRangeType.BarsBack)
				if (historicalBarRequest.TypeOfBarsToGet == BarType.Volume)
					return new LoadedBarsCounterVolumeBarsBack().SetHistoricalRequest(historicalBarRequest);
				else if (historicalBarRequest.TypeOfBarsToGet == BarType.Range)
					return new LoadedBarsCounterRangeBarsBack().SetHistoricalRequest(historicalBarRequest);
				else
					return new LoadedBarsCounterBarsBack().SetHistoricalRequest(historicalBarRequest);
			else
				return new LoadedBarsCounterTimeInterval().SetHistoricalRequest(historicalBarRequest);
		}

		public void AddBars(BarCollection bars)
		{
			if (bars != null)
				for (int i = 0; i < bars.Count; i++)
					AddBar(bars[i]);
		}

		public override string ToString()
		{
			// Volume and range requests are loaded as ticks, so the message says ticks instead of
			// bars.
			if (HistoricalBarRequest.TypeOfBarsToGet == BarType.Volume || HistoricalBarRequest.TypeOfBarsToGet == BarType.Range)
				return string.Format("Loaded {0} tick(s)", RealBarsCount);
			else
				return string.Format("Loaded {0} bar(s)", RealBarsCount);
		}

		protected bool CheckBar(Bar bar)
		{
			if (bar == null || !Calendar.IsInSomeTradingSession(bar.UniversalStartTime)
				|| bar.StartTime > HistoricalBarRequest.DataRange.EndTime)
				return false;
			return true;
		}
	}

	internal class LoadedBarsCounterVolumeBarsBack : LoadedBarsCounter
	{
		private long _volume;
		private int _bars_count;
		private long _current_volume;

		/// <summary>
		/// Volume is summed until it reaches the threshold, then one bar is counted and the sum
		/// restarts at 0, dropping any excess. For example, with a threshold of 100, volumes of 60
		/// and 50 give 110, so one bar is counted and the sum goes back to 0.
		/// </summary>
		public override void AddBar(Bar bar)
		{
			if (!CheckBar(bar))
				return;
			_current_volume += bar.Volume;
			if (_current_volume >= _volume)
			{
				_current_volume = 0;
				_bars_count++;
			}
		}

		public override bool IsAllBarsLoaded
		{
			get
			{
				return _bars_count >= HistoricalBarRequest.DataRange.BarsBack;
			}
		}

		public override int BarsCount
		{
			get { return _bars_count; }
		}

		protected override LoadedBarsCounter SetHistoricalRequest(BarRequest historicalBarRequest)
		{
			_volume = historicalBarRequest.BarIntervalMultiplier;
			return base.SetHistoricalRequest(historicalBarRequest);
		}
	}

	internal class LoadedBarsCounterRangeBarsBack : LoadedBarsCounter
	{
		private int _range;
		private double high = -double.MaxValue;
		private double low = double.MaxValue;
		private int _bars_count;

		/// <summary>
		/// Range times 100, truncated to two decimals. For example, high 10.25 and low 10.00 give
		/// (0.25 + 1e-7) * 10000, which truncates to 2500 and then divides to 25. The epsilon keeps
		/// a difference stored just below 0.25 from truncating to 2499.
		/// </summary>
		private double RangeX100
		{
			get
			{
				const double epsilon = 0.0000001;
				return Math.Truncate((high - low + epsilon) * 10000) / 100;
			}
		}

		public override void AddBar(Bar bar)
		{
			if (!CheckBar(bar))
				return;
			// The extremes start at -MaxValue and MaxValue, so the first bar after each reset sets
			// both.
			high = Math.Max(high, bar.High);
			low = Math.Min(low, bar.Low);
			// Reaching the range counts one bar and resets both extremes; the triggering bar is
			// not carried into the next range.
			if (RangeX100 >= _range)
			{
				high = -double.MaxValue;
				low = double.MaxValue;
				_bars_count++;
			}
		}

		public override bool IsAllBarsLoaded
		{
			get
			{
				return _bars_count >= HistoricalBarRequest.DataRange.BarsBack;
			}
		}

		public override int BarsCount
		{
			get { return _bars_count; }
		}

		protected override LoadedBarsCounter SetHistoricalRequest(BarRequest historicalBarRequest)
		{
			_range = historicalBarRequest.RealBarIntervalMultiplier;
			return base.SetHistoricalRequest(historicalBarRequest);
		}
	}

	internal class LoadedBarsCounterBarsBack : LoadedBarsCounter
	{
		private long _volume;
		private int _bars_count;
		private int _real_bars_count;
		private int _interval_divider = 1;
		private long _current_volume;
		private TimeSpan _interval;
		private bool _need_to_perform_NeedToMakeNewBar_call;
		private DateTime prev_new_bar_time = DateTime.MinValue;

		/// <summary>
		/// Every accepted bar is counted. When the requested interval differs from the loaded one,
		/// NeedToMakeNewBar also counts the joined bars, mirroring Join.
		/// </summary>
		public override void AddBar(Bar bar)
		{
			if (!CheckBar(bar))
				return;
			_bars_count++;
			if (_need_to_perform_NeedToMakeNewBar_call)
				if (TimeIntervalBarCollection.NeedToMakeNewBar(bar.BarType, _interval, bar, prev_new_bar_time))
				{
					// Updated only when a group closes, just as Join updates prevBarTime.
					prev_new_bar_time = bar.EndTime;
					_real_bars_count++;
				}
		}

		public override bool IsAllBarsLoaded
		{
			get
			{
				if (!_need_to_perform_NeedToMakeNewBar_call)
					return _bars_count >= HistoricalBarRequest.DataRange.BarsBack;
				else
					return _real_bars_count >= HistoricalBarRequest.DataRange.RealBarsBack;
			}
		}

		public override int BarsCount
		{
			get { return _bars_count; }
		}

		public override int RealBarsCount
		{
			get
			{
				// Without the joined-bar count, the count is estimated by division: 23 loaded bars
				// with a divider of 5 give 4.
				if (!_need_to_perform_NeedToMakeNewBar_call)
					return BarsCount / _interval_divider;
				else
					return _real_bars_count;
			}
		}

		protected override LoadedBarsCounter SetHistoricalRequest(BarRequest historicalBarRequest)
		{
			_volume = historicalBarRequest.BarIntervalMultiplier;
			// Only Second and Intraday requests with differing multipliers switch to joined-bar
			// counting; other types keep the divider for the estimate.
			if (historicalBarRequest.RealBarIntervalMultiplier != historicalBarRequest.BarIntervalMultiplier)
			{
				_interval_divider = historicalBarRequest.RealBarIntervalMultiplier;
				switch (historicalBarRequest.TypeOfBarsToGet)
				{
					case BarType.Second:
						_interval = new TimeSpan(0, 0, _interval_divider);
						_need_to_perform_NeedToMakeNewBar_call = true;
						break;
					case BarType.Intraday:
						_interval = TimeSpan.FromMinutes(_interval_divider);
						_need_to_perform_NeedToMakeNewBar_call = true;
						break;
					default:
						_need_to_perform_NeedToMakeNewBar_call = false;
						break;
				}
			}
			return base.SetHistoricalRequest(historicalBarRequest);
		}
	}

	internal class LoadedBarsCounterTimeInterval : LoadedBarsCounter
	{
		private Bar left_bar;
		private int _bars_count;

		public override void AddBar(Bar bar)
		{
			if (!CheckBar(bar))
				return;
			_bars_count++;
			// Keeps the earliest-starting bar; on equal start times the later-added bar replaces
			// it.
			if (left_bar == null || bar.StartTime <= left_bar.StartTime)
				left_bar = bar;
		}

		public override bool IsAllBarsLoaded
		{
			// Stays false until a bar is accepted, then becomes true once DataRange.Contains
			// returns false for the earliest bar and the count.
			get { return left_bar != null && !HistoricalBarRequest.DataRange.Contains(left_bar, _bars_count); }
		}

		public override int BarsCount
		{
			get { return _bars_count; }
		}
	}
}
