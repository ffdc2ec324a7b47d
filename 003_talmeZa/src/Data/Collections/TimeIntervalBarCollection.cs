/*
 * Builds time-interval bars for an instrument from live trades and from incoming bars, and can
 * join stored bars into wider ones. Trades enter through OnNewTradeEvent and reach the tick
 * overload of update_last_bar, which either opens a new bar or extends the last one. Incoming bars
 * reach the other overload, which appends a clone or replaces the last bar. Both overloads run
 * under a lock on the collection. Join groups consecutive bars into intervals aligned to UTC
 * midnight, and NeedToMakeNewBar decides where each group ends; the loaded-bar counters use that
 * same helper.
 */
#region

using System;
using melretix.Serialization;
using talmeZa.Instruments;

#endregion

namespace talmeZa.Data.Collections
{
	[CustomSerializable("{51049EAB-0500-48a2-984C-41485303239D}")]
	public class TimeIntervalBarCollection : BarCollection, ICustomSerializable
	{
		/// <summary>
		/// Width of each bar in base units; IntervalMultiplier returns it, new bars are created
		/// with it, and Join multiplies it.
		/// </summary>
		private int _time_interval_multiplier;

		public TimeIntervalBarCollection(Instrument instrument, BarType barType, int timeIntervalMultiplier, bool realTime)
			: base(instrument, barType, realTime)
		{
			_time_interval_multiplier = timeIntervalMultiplier;
		}

		public TimeIntervalBarCollection(Instrument instrument, BarType barType, int timeIntervalMultiplier)
			: this(instrument, barType, timeIntervalMultiplier, true)
		{
		}

		public TimeIntervalBarCollection(TimeIntervalBarCollection value)
			: base(value)
		{
			_time_interval_multiplier = value._time_interval_multiplier;
		}

		public TimeIntervalBarCollection(Instrument instrument, BarType barType, int timeIntervalMultiplier, Bar[] value)
			: base(instrument, barType, value)
		{
			_time_interval_multiplier = timeIntervalMultiplier;
		}

		public TimeIntervalBarCollection(Serializer serializer)
			: base(serializer)
		{
		}

		public override void Serialize(Serializer serializer)
		{
			serializer.StartElement("TimeIntervalBarCollection");
			base.Serialize(serializer);
			// The field takes whatever DataElement returns, so this single call also sets the
			// multiplier from the serializer.
			_time_interval_multiplier = serializer.DataElement("TimeIntervalMultiplier", _time_interval_multiplier);
			serializer.EndElement();
		}

		private void update_last_bar(double tickPrice, long tickSize, DateTime universalTickTime)
		{
			lock (this)
			{
				// Both flags are reset on every tick, so they describe only the latest tick.
				IsLastTickWrong = false;
				IsLastTickInTradingSesstion = true;
				// When session filtering is on, a tick outside every trading session is flagged
				// and dropped without touching any bar.
				if (UseMarketTradingSession && !Instrument.Calendar.IsInSomeTradingSession(universalTickTime))
				{
					IsLastTickInTradingSesstion = false;
					return;
				}

				// Throws InvalidCastException if the last bar is not a TimeIntervalBar.
				TimeIntervalBar barToUpdate = Count > 0 ? (TimeIntervalBar)this[Count - 1] : null;
				// A tick earlier than the last bar's start cannot be placed in that bar, so it is
				// flagged wrong and dropped.
				if (barToUpdate != null && universalTickTime < barToUpdate.UniversalStartTime)
				{
					IsLastTickWrong = true;
					return;
				}

				if (barToUpdate == null || !barToUpdate.IsTimeBelongsToThisBar(universalTickTime))
				{
					// The new bar opens with open, high, low and close all equal to the tick
					// price, open interest -1, volume equal to the tick size and index Count.
					var newBar = TimeIntervalBar.Create(
						Instrument,
						BarType,
						IntervalMultiplier,
						universalTickTime,
						tickPrice,
						tickPrice,
						tickPrice,
						tickPrice,
						-1,
						tickSize,
						Count) as TimeIntervalBar;
					((IBarModifier)newBar).SetLastTickTime(universalTickTime, Instrument);
					Add(newBar);
				}
				else
				{
					// For example, ticks at 10, 12 and 9 inside one bar leave high 12, low 9 and
					// close 9.
					if (tickPrice > barToUpdate.High)
						((IBarModifier)barToUpdate).High = tickPrice;
					if (tickPrice < barToUpdate.Low)
						((IBarModifier)barToUpdate).Low = tickPrice;
					((IBarModifier)barToUpdate).Close = tickPrice;
					// A zero or negative size still moves close and the last tick time, but it
					// does not change the volume.
					if (tickSize > 0)
						((IBarModifier)barToUpdate).Volume += tickSize;
					((IBarModifier)barToUpdate).SetLastTickTime(universalTickTime, Instrument);

					// This raises the two-argument event overload; it is not the Bar override
					// below, which would re-enter the update.
					OnLastBarChanged(this, new EventArgs());
				}
			}
		}

		private void update_last_bar(Bar newLastBar)
		{
			lock (this)
			{
				//when real-time data is invalid this check is needed
				//volume-based bars have no opinion about bar time!
				if (BarType < BarType.Volume)
				{
					TradingSession session = Instrument.Calendar.GetTradingSession(newLastBar.UniversalStartTime);
					// we need to check if bar is in the same trading session
					if (session == null || !session.IsInTradingSession(newLastBar.UniversalStartTime))
						return;
				}
				else
				{
					if (Instrument.Calendar.GetTradingSessions(newLastBar.StartTime) == null)
						return;
				}

				// A bar whose end time falls inside the last bar replaces that bar; otherwise the
				// bar is appended. Both paths store a clone, so the caller's object is never kept.
				if (Count == 0 || !this[Count - 1].IsEndTimeBelongsToThisBar(newLastBar.EndTime))
					Add((Bar)newLastBar.Clone());
				else
				{
					UpdateLastBar((Bar)newLastBar.Clone());
					OnLastBarChanged(this, new EventArgs());
				}
			}
		}

		/// <summary>
		/// Quotes are ignored; only trades build bars.
		/// </summary>
		protected override void OnNewQuoteEvent(Quote quote)
		{
			// do nothing
		}

		protected override void OnNewTradeEvent(Trade trade)
		{
			update_last_bar(trade.Price, trade.Size, trade.UniversalTime);
		}

		/// <summary>
		/// Routes an incoming bar into the bar overload of update_last_bar.
		/// </summary>
		protected override void OnLastBarChanged(Bar updatedBar)
		{
			update_last_bar(updatedBar);
		}

		#region BarCollection joins

		public override int IntervalMultiplier
		{
			get { return _time_interval_multiplier; }
		}

		public override bool CanJoin(int joinFactor)
		{
			// joinFactor is not checked here; only the bar type decides.
			return BarType == BarType.Intraday || BarType == BarType.Second;
		}

		public override BarCollection Join(int joinFactor)
		{
			if (BarType != BarType.Intraday && BarType != BarType.Second)
				throw new NotSupportedException("BarCollection.Join() supports only intraday bars!!!");
			if (joinFactor <= 0)
				throw new ArgumentOutOfRangeException("joinFactor", joinFactor, "joinFactor must be > 0");
			// For example, 5-minute bars joined by 3 give a multiplier of 15 and, below, a
			// 15-minute interval.
			var composedBarsInterval = _time_interval_multiplier * joinFactor;
			var joinedDataCollection = BarFactory.CreateUnrestrictedBarCollection(Instrument, BarType, composedBarsInterval, RealTime);
			if (Count > 0)
			{
				// The interval is taken from the first bar's length, so Join relies on all bars
				// having that same length.
				TimeSpan interval = TimeSpan.FromTicks(this[0].TimeInterval.Ticks * joinFactor);
				bool make_new = true;
				DateTime prevBarTime = DateTime.MinValue;
				for (int i = 0; i < Count; i++)
				{
					Bar bar = this[i];
					// A bar at or past the end of the joined bar's interval (after a gap) starts a new one.
					if (make_new || bar.UniversalStartTime >= joinedDataCollection[joinedDataCollection.Count - 1].UniversalStartTime + interval)
					{
						DateTime ts_start = bar.UniversalStartTime;
						// With a combined multiplier of 1 the start time is kept as it is.
						// Otherwise it is floored to a multiple of the interval since UTC
						// midnight: a bar at 10:07 with a 15-minute interval gives 607 minutes,
						// 607 - 607 % 15 = 600, so the start becomes 10:00.
						if (composedBarsInterval != 1)
							if (BarType != BarType.Second)
							{
								int ticks = bar.UniversalStartTime.Hour * 60 + bar.UniversalStartTime.Minute;
								var longTicks = (int)(ticks - ticks % interval.TotalMinutes);
								ts_start = new DateTime(bar.UniversalStartTime.Year, bar.UniversalStartTime.Month, bar.UniversalStartTime.Day, 0, 0, 0, DateTimeKind.Utc) + TimeSpan.FromMinutes(longTicks);
							}
							else
							{
								int ticks = bar.UniversalStartTime.Hour * 3600 + bar.UniversalStartTime.Minute * 60 +
										bar.UniversalStartTime.Second;
								var longTicks = (int)(ticks - ticks % interval.TotalSeconds);
								ts_start = new DateTime(bar.UniversalStartTime.Year, bar.UniversalStartTime.Month, bar.UniversalStartTime.Day, 0, 0, 0, DateTimeKind.Utc) + TimeSpan.FromSeconds(longTicks);
							}
						// The joined bar takes its open, high, low, close, open interest and
						// volume from the bar that opens the group.
						joinedDataCollection.Add(BarFactory.CreateBar(
							Instrument,
							BarType,
							composedBarsInterval,
							ts_start,
							bar.UniversalEndTime,
							bar.Open,
							bar.High,
							bar.Low,
							bar.Close,
							bar.OpenInterest,
							bar.Volume,
							joinedDataCollection.Count));
						// This time feeds the gap check in NeedToMakeNewBar for the bars that
						// follow.
						prevBarTime = bar.EndTime;
					}
					else
					{
						// Merging keeps the highest high and lowest low, takes the later close and
						// open interest, and adds the volume.
						Bar lastBar = joinedDataCollection[joinedDataCollection.Count - 1];
						if (bar.High > lastBar.High)
							((IBarModifier)lastBar).High = bar.High;
						if (bar.Low < lastBar.Low)
							((IBarModifier)lastBar).Low = bar.Low;
						((IBarModifier)lastBar).Close = bar.Close;
						((IBarModifier)lastBar).Volume += bar.Volume;
						((IBarModifier)lastBar).OpenInterest = bar.OpenInterest;
						((IBarModifier)lastBar).SetLastTickTime(bar.UniversalLastTickTime, Instrument);
					}
					// The decision is made after each bar, so a bar that ends on a boundary closes
					// its group and the next bar opens a new one.
					make_new = NeedToMakeNewBar(BarType, interval, bar, prevBarTime);
				}
			}
			// The session setting is copied so that later ticks into the joined collection are
			// filtered the same way.
			joinedDataCollection.UseMarketTradingSession = UseMarketTradingSession;
			return joinedDataCollection;
		}

		/// <summary>
		/// Decides whether the group that currently ends with currentBar should close here. Any
		/// type ordered after Intraday always closes. Intraday checks minutes since midnight, and
		/// any other type checks seconds. The group closes when the end time sits on an interval
		/// boundary, or when more than one interval has passed since previousBarTime. For example,
		/// a 15-minute interval and an end time of 10:14:59.999 give 10:15:00, which is 615
		/// minutes, and 615 % 15 = 0, so the group closes.
		/// </summary>
		internal static bool NeedToMakeNewBar(BarType barType, TimeSpan requiredTimeInterval, Bar currentBar, DateTime previousBarTime)
		{
			bool result = false;
			// One millisecond is added so that an end time just short of a boundary lands exactly
			// on it.
			var ts_end = currentBar.EndTime + new TimeSpan(0, 0, 0, 0, 1);
			if (barType > BarType.Intraday)
				result = true;
			else
				switch (barType)
				{
					case BarType.Intraday:
						var ticks = ts_end.Hour * 60 + ts_end.Minute;
						// The elapsed-time test only applies once a previous group time exists; on
						// the first bar MinValue leaves only the boundary test.
						if (ticks % requiredTimeInterval.TotalMinutes == 0 || (previousBarTime != DateTime.MinValue && (ts_end - previousBarTime).TotalMinutes > requiredTimeInterval.TotalMinutes))
							result = true;
						else
							result = false;
						break;
					default:
						var longTicks = ts_end.Hour * 3600 + ts_end.Minute * 60 + ts_end.Second;
						if (longTicks % requiredTimeInterval.TotalSeconds == 0 || (previousBarTime != DateTime.MinValue && (ts_end - previousBarTime).TotalSeconds > requiredTimeInterval.TotalSeconds))
							result = true;
						else
							result = false;
						break;
				}
			return result;
		}

		#endregion
	}
}
