/*
 * Builds tick bars in which each bar holds up to _interval_multiplier trades. Trades arrive
 * through OnNewTradeEvent; update_last_bar either opens a new bar or extends the last one, under
 * lock(this) and an optional trading-session filter. Whole-bar updates arriving through
 * OnLastBarChanged are checked against the calendar, then either appended as a clone or merged
 * through UpdateLastBar. Join merges consecutive groups of bars into a new collection whose
 * multiplier is the product of the two. Quotes are ignored.
 */
#region Using Directives

using System;
using System.Globalization;
using System.Runtime.CompilerServices;

using melretix;
using melretix.Serialization;

using talmeZa.Instruments;

#endregion

namespace talmeZa.Data.Collections
{
	#region TickBarCollection

	[CustomSerializable( "{22F03D5A-7E1D-494c-854A-7C2041DA867A}" )]
	public class TickBarCollection : BarCollection, ICustomSerializable
	{
		#region Variables

		/// <summary>
		/// Ticks per bar. A bar is full once its Ticks count reaches this value.
		/// </summary>
		private int _interval_multiplier;

		#endregion

		#region Constructor(s)

		public TickBarCollection( Instrument instrument, int intervalMultiplier, bool realTime )
			: base( instrument, BarType.Tick, realTime )
		{
			_interval_multiplier = intervalMultiplier;
		}

		/// <summary>
		/// Defaults realTime to true.
		/// </summary>
		public TickBarCollection( Instrument instrument, int intervalMultiplier )
            : this(instrument, intervalMultiplier, true)
		{
		}

		public TickBarCollection( TickBarCollection value )
			: base( value )
		{
			_interval_multiplier = value._interval_multiplier;
		}

		public TickBarCollection( Instrument instrument, int intervalMultiplier,
			Bar[] value )
			: base( instrument, BarType.Tick, value )
		{
			_interval_multiplier = intervalMultiplier;
		}

		public TickBarCollection( Serializer serializer )
			: base( serializer )
		{
		}

		#endregion

		#region Serialize

		public override void Serialize( Serializer serializer )
		{
			serializer.StartElement( "TickBarCollection" );

			base.Serialize( serializer );
			_interval_multiplier = serializer.DataElement( "IntervalMultiplier", _interval_multiplier );

			serializer.EndElement();
		}

		#endregion

		/// <summary>
		/// Both flags are reset first, so they describe only the latest tick.
		/// </summary>
		private void update_last_bar( double tickPrice, long tickSize, DateTime universalTickTime )
		{
			lock( this )
			{
				IsLastTickWrong = false;
				IsLastTickInTradingSesstion = true;

				// With session filtering on, a tick outside every session of its local weekday is
				// dropped and flagged.
				if( UseMarketTradingSession )
				{
					TradingSession session = Instrument.Calendar.GetTradingSession( universalTickTime );

					if( session == null || !session.IsInTradingSession( universalTickTime ) )
					{
						IsLastTickInTradingSesstion = false;
						return;
					}
				}

				TickBar lastTickBar = Count > 0 ? (TickBar)this[Count - 1] : null;

				if( lastTickBar != null )
				{
					// A tick earlier than the last bar's start is flagged wrong and dropped. A
					// tick later than that start is accepted even if it is older than the bar's
					// last tick.
					if( universalTickTime < lastTickBar.UniversalStartTime )
					{
						IsLastTickWrong = true;
						return;
					}
				}

				// With a multiplier of 3, a bar whose Ticks count is 3 takes no more ticks. The
				// next tick opens a new bar with all four prices at the tick price and the tick
				// size as its volume.
				if( lastTickBar == null || lastTickBar.Ticks >= _interval_multiplier )
				{
					TickBar bar = TickBar.Create( Instrument, 1,
						universalTickTime, universalTickTime, tickPrice, tickPrice, tickPrice, tickPrice, 0, tickSize, this.Count );
					base.Add( bar );
				}
				else
				{
					// Extends the open bar: the high and low widen, close and last-tick time
					// follow the tick, volume adds the size and Ticks goes up by one. Only this
					// branch raises OnLastBarChanged; new bars go through base.Add.
					if( tickPrice > lastTickBar.High )
						((IBarModifier)lastTickBar).High = tickPrice;

					if( tickPrice < lastTickBar.Low )
						((IBarModifier)lastTickBar).Low = tickPrice;

					((IBarModifier)lastTickBar).Close = tickPrice;
					((IBarModifier)lastTickBar).Volume += tickSize;

					((IBarModifier)lastTickBar).SetLastTickTime( universalTickTime, Instrument );
					lastTickBar.Ticks ++;

					OnLastBarChanged( this, new EventArgs() );
				}
			}
		}

		/// <summary>
		/// Whole-bar path. It does not touch the tick flags. It rejects bars whose universal start
		/// falls outside any session, or whose local start weekday has no sessions.
		/// </summary>
		private void update_last_bar( Bar newLastBar )
		{
			lock( this )
			{
				TradingSession session = Instrument.Calendar.GetTradingSession( newLastBar.UniversalStartTime );

				if( session == null || !session.IsInTradingSession( newLastBar.UniversalStartTime ) )
				{
					return;
				}

				if( Instrument.Calendar.GetTradingSessions( newLastBar.StartTime ) == null )
				{
					return;
				}

				TickBar tickBar = Count > 0 ? (TickBar)this[Count - 1] : null;

				if( tickBar == null || tickBar.Ticks >= _interval_multiplier )
				{
					// Stores a clone rather than the caller's bar object.
					base.Add( (Bar)newLastBar.Clone() );
				}
				else
				{
					UpdateLastBar( (Bar)newLastBar.Clone() );
					OnLastBarChanged( this, new EventArgs() );
				}
			}
		}

		#region Protected Methods

		/// <summary>
		/// Quotes are ignored; only trades build tick bars.
		/// </summary>
		protected override void OnNewQuoteEvent( Quote quote )
		{
		}

		protected override void OnNewTradeEvent( Trade trade )
		{
			update_last_bar( trade.Price, trade.Size, trade.UniversalTime );
		}

		protected override void OnLastBarChanged( Bar updatedBar )
		{
			update_last_bar( updatedBar );
		}

		#endregion

		#region Properties

		public override int IntervalMultiplier
		{
			get { return _interval_multiplier; }
		}

		#endregion

		#region Join

		/// <summary>
		/// Accepts every factor here; Join itself rejects factors of zero or less.
		/// </summary>
		public override bool CanJoin( int joinFactor )
		{
			return true;
		}

		public override BarCollection Join( int joinFactor )
		{
			if( joinFactor <= 0 )
			{
				throw new ArgumentOutOfRangeException( "joinFactor", joinFactor, "joinFactor must be > 0" );
			}

			// For example, 5-tick bars joined by 3 give a 15-tick collection.
			int intervalMultiplier = _interval_multiplier * joinFactor;
			BarCollection bars = BarFactory.CreateUnrestrictedBarCollection( Instrument, BarType, intervalMultiplier, RealTime );

			if( this.Count > 0 )
			{
				Bar bar;
				bool newBar = true;
				BarCollection barsToJoin = this;

				// Source bars are taken in groups of joinFactor. The first bar of each group
				// starts a new joined bar with its own values and Ticks, and the rest are merged
				// into it. With a factor of 3, bars 0 to 6 form {0,1,2}, {3,4,5} and {6}, so the
				// last group may be partial.
				for( int i = 0; i < barsToJoin.Count; i ++ )
				{
					bar = barsToJoin[i];

					if( newBar )
					{
						bars.Add( BarFactory.CreateBar( Instrument, BarType, intervalMultiplier,
							bar.UniversalStartTime, bar.UniversalEndTime, bar.Open, bar.High,
								bar.Low, bar.Close, bar.OpenInterest, bar.Volume, bars.Count ) );
						((TickBar)bars[bars.Count - 1]).Ticks = ((TickBar)bar).Ticks;
					}
					else
					{
						// Merging widens the high and low, takes close, open interest and
						// last-tick time from the later bar, and sums volume and Ticks.
						Bar lastBar = bars[bars.Count - 1];

						if( bar.High > lastBar.High )
							((IBarModifier)lastBar).High = bar.High;

						if( bar.Low < lastBar.Low )
							((IBarModifier)lastBar).Low = bar.Low;

						((IBarModifier)lastBar).Close = bar.Close;
						((IBarModifier)lastBar).Volume += bar.Volume;
						((IBarModifier)lastBar).OpenInterest = bar.OpenInterest;
						((IBarModifier)lastBar).SetLastTickTime( bar.UniversalLastTickTime, Instrument );
						((TickBar)lastBar).Ticks += ((TickBar)bar).Ticks;
					}

					if( ( i + 1 ) % joinFactor == 0 )
					{
						newBar = true;
					}
					else
					{
						newBar = false;
					}
				}
			}

			// The joined collection keeps this collection's session-filter setting.
			bars.UseMarketTradingSession = UseMarketTradingSession;

			return bars;
		}

		#endregion
	}

	#endregion
}
