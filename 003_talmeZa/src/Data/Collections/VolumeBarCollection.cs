/*
 * Builds volume bars from incoming trades and from changes to a source last bar; a bar counts as
 * full once its volume reaches the interval multiplier. Both paths feed one tick-folding routine.
 * That routine locks the collection, checks the trading session and tick order, then splits the
 * tick size across the open bar and as many new bars as needed. Join rebuilds a coarser collection
 * by replaying each existing bar as one tick. Quotes are ignored.
 */
using System;
using melretix.Serialization;
using talmeZa.Instruments;

using talmeZa.Data.Collections;

namespace talmeZa.Data.Collections
{
	[CustomSerializable("{EF1B801F-7F41-4369-A8E9-C29FF0FF0E9F}")]
	public class VolumeBarCollection : BarCollection, ICustomSerializable
	{
		/// <summary>
		/// Target volume per bar; a bar is full when its Volume is at least this value.
		/// </summary>
		int _interval_multiplier;

		#region Constructors
		public VolumeBarCollection(Instrument instrument, int intervalMultiplier, bool realTime) : base(instrument, BarType.Volume, realTime)
		{
			_interval_multiplier = intervalMultiplier;
		}
		public VolumeBarCollection(Instrument instrument, int intervalMultiplier) : this(instrument, intervalMultiplier, true)
		{ }

		public VolumeBarCollection(VolumeBarCollection value) :
			base(value)
		{
			_interval_multiplier = value._interval_multiplier;
		}

		public VolumeBarCollection(Instrument instrument, int intervalMultiplier, Bar[] value) :
			base(instrument, BarType.Volume, value)
		{
			_interval_multiplier = intervalMultiplier;
		}

		/// <summary>
		/// Constructs a <see cref="VolumeBarCollection"/> from a <see cref="Serializer"/>.
		/// </summary>
		/// <param name="serializer"></param>
		public VolumeBarCollection(Serializer serializer) :
			base(serializer)
		{ }
		#endregion

		#region Serialization
		/// <summary>
		/// Serializes the underlying <see cref="BarCollection"/>.
		/// </summary>
		/// <param name="serializer">The serializer</param>
		public override void Serialize(Serializer serializer)
		{
			serializer.StartElement("VolumeBarCollection");

			base.Serialize(serializer);

			// The same call writes the field when saving and assigns it when loading, so it
			// follows base.Serialize in both directions.
			_interval_multiplier = serializer.DataElement("IntervalMultiplier", _interval_multiplier);

			serializer.EndElement();
		}
		#endregion

		#region BarCollection
		private void update_last_bar(double tickPrice, long tickSize, DateTime universalTickTime)
		{
			// Holding the lock keeps each tick's flag updates and bar splitting together against
			// other code that locks on this collection.
			lock (this)
			{
				IsLastTickWrong = false;
				IsLastTickInTradingSesstion = true;

				if (UseMarketTradingSession)
				{
					TradingSession session = Instrument.Calendar.GetTradingSession(universalTickTime);

					// A tick with no session, or outside it, only clears the in-session flag and
					// changes no bars.
					if (session == null || !session.IsInTradingSession(universalTickTime))
					{
						IsLastTickInTradingSesstion = false;
						return;
					}
				}

				VolumeBar lastBar = Count > 0 ? (VolumeBar)this[Count - 1] : null;

				// A tick earlier than the last bar's start is flagged wrong and dropped, so bars
				// stay in time order.
				if ((lastBar != null) && (universalTickTime < lastBar.UniversalStartTime))
				{
					IsLastTickWrong = true;
					return;
				}

				long size = tickSize;

				// lastBar is not reassigned in the loop, so once it is full every remaining chunk
				// opens a new bar. Example with multiplier 100: a last bar at 70 and a tick of 250
				// adds 30 to it, then creates bars of 100, 100 and 20.
				while (size > 0)
				{
					if (lastBar == null || lastBar.Volume >= _interval_multiplier)
					{
						long curSize = Math.Min(size, _interval_multiplier);
						// Open, high, low and close all start at the tick price, start and end at
						// the tick time, and Count is the new bar's index.
						VolumeBar newBar = VolumeBar.Create(Instrument, universalTickTime, universalTickTime, 
							tickPrice, tickPrice, tickPrice, tickPrice, 0, curSize, Count);

						Add(newBar);

						size -= curSize;
					}
					else
					{
						if (tickPrice > lastBar.High)
							((IBarModifier)lastBar).High = tickPrice;
						if (tickPrice < lastBar.Low)
							((IBarModifier)lastBar).Low = tickPrice;
						((IBarModifier)lastBar).Close = tickPrice;
						long curSize = Math.Min(size, _interval_multiplier - lastBar.Volume);
						((IBarModifier)lastBar).Volume += curSize;
						((IBarModifier)lastBar).SetLastTickTime(universalTickTime, Instrument);
						// Only the branch that extends an existing bar raises this event.
						OnLastBarChanged(this, new EventArgs());

						size -= curSize;
					}
				}
			}

			return;
		}

		private void update_last_bar(Bar newLastBar)
		{
			// The volume the bar gained since it was last seen is replayed as a single tick at its
			// close and end time, so its own high and low are not carried over.
			update_last_bar(newLastBar.Close, VolumeSinceLastReport(newLastBar), newLastBar.UniversalEndTime);
		}

		protected override void OnNewQuoteEvent(Quote quote)
		{
		}

		protected override void OnNewTradeEvent(Trade trade)
		{
			update_last_bar(trade.Price, trade.Size, trade.UniversalTime);
		}

		protected override void OnLastBarChanged(Bar updatedBar)
		{
			update_last_bar(updatedBar);
		}

		public override int IntervalMultiplier
		{
			get { return _interval_multiplier; }	
		}
		#endregion

		#region Revision support
		/// <summary>
		/// Returns true for every factor, including zero or negative ones, which Join then rejects.
		/// </summary>
		public override bool CanJoin(int joinFactor)
		{
			return true;
		}

		public override BarCollection Join(int joinFactor)
		{
			if (joinFactor <= 0)
				throw new ArgumentOutOfRangeException("joinFactor", joinFactor, "joinFactor must be > 0");

			int newMultiplier = _interval_multiplier * joinFactor;

			// Cast with as, so result is null if the factory returns another collection type.
			VolumeBarCollection result = BarFactory.CreateBarCollection(Instrument, this.BarType, newMultiplier, RealTime) as VolumeBarCollection;

			// Each source bar is replayed as one tick at its close and end time, so joined highs
			// and lows come only from source closes. With multiplier 100 and factor 2, two full
			// 100-volume bars fill one 200-volume bar.
			for (int i = 0; i < Count; ++i)
			{
				Bar bar = this[i];
				result.update_last_bar(bar.Close, bar.Volume, bar.UniversalEndTime);
			}

			return result;
		}
		#endregion
	}
}
