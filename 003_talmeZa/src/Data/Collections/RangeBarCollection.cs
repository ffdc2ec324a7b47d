/*
 * Builds range bars from trades, sized by IntervalMultiplier / 100 in price, so a multiplier of 25
 * gives a range of 0.25. update_last_bar feeds each trade into the last bar. While the price lies
 * outside that bar's range, add_new_cover_range_bar first stretches the bar to its full range,
 * then appends zero-volume bars toward the price. Quotes are ignored, while underlying bar updates
 * and Join replay bar closes through the same path. Each trade is applied under a lock on the
 * collection.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;

using melretix;
using melretix.Collections;
using melretix.Drawing;
using melretix.Serialization;

using talmeZa.Analysis;
using talmeZa.Instruments;

#endregion

namespace talmeZa.Data.Collections
{
    /// <summary>
    /// Represents an underlying collection of bars for a founded instrument for a specified bar type + multiplyer
    /// <seealso cref="talmeZa.Instruments.Instrument" />
    /// <seealso cref="talmeZa.Data.BarType" />
    /// </summary>
    [CustomSerializable("{F3A82C1C-39E5-4373-8C89-7761AFF29FB6}")]
    public class RangeBarCollection : BarCollection
    {
        #region member variables

        /// <summary>
        /// The range in hundredths of a price unit; IntervalMultiplier returns it and Serialize
        /// writes it.
        /// </summary>
        private int _interval_multiplier;

        #endregion


        #region constructors

        /// <summary>
        /// Constructs new RangeBarCollection instance using specified instrument and interval multiplier
        /// </summary>
        public RangeBarCollection(Instrument instrument, int intervalMultiplier, bool realTime) :
                                                                    base(instrument, BarType.Range, realTime)
        {
            _interval_multiplier = intervalMultiplier;
        }

        /// <summary>
        /// Constructs new RangeBarCollection instance using specified instrument and interval multiplier
        /// </summary>
        public RangeBarCollection(Instrument instrument, int intervalMultiplier) : this(instrument, intervalMultiplier, true)
        {

        }

        public RangeBarCollection(RangeBarCollection value) : base(value)
        {
            _interval_multiplier = value._interval_multiplier;
        }

        /// <summary>
        /// Constructs new RangeBarCollection instance using specified instrument,
        /// interval multiplier and supplied bar data
        /// </summary>
        public RangeBarCollection(Instrument instrument, int intervalMultiplier,
                                                            Bar[] value) : base(instrument, BarType.Range, value)
        {
            _interval_multiplier = intervalMultiplier;
        }

        public RangeBarCollection(Serializer serializer) : base(serializer)
        { }

        #endregion

        #region public methods

        public override void Serialize(Serializer serializer)
        {
            serializer.StartElement("RangeBarCollection");

            base.Serialize(serializer);

            _interval_multiplier = serializer.DataElement("IntervalMultiplier", _interval_multiplier);

            serializer.EndElement();
        }

        #endregion

        #region private methods

        private void update_last_bar(double tickPrice, long tickSize, DateTime universalTickTime)
        {
            lock (this)
            {
                // Both flags are reset for every tick and tell callers whether this tick was
                // rejected or fell outside the trading session.
                IsLastTickWrong = false;
                IsLastTickInTradingSesstion = true;
                tickPrice = Instrument.TruncatePrice(tickPrice);

                // With session filtering on, a tick that has no session or falls outside it
                // changes no bar.
                if (UseMarketTradingSession)
                {
                    TradingSession session = Instrument.Calendar.GetTradingSession(universalTickTime);
                    if (session == null || !session.IsInTradingSession(universalTickTime))
                    {
                        IsLastTickInTradingSesstion = false;
                        return;
                    }
                }

                RangeBar curBar = (Count > 0) ? (RangeBar)this[Count - 1] : null;

                // A tick older than the current bar's start is flagged and dropped, so bar updates
                // never go back in time.
                if (curBar != null && universalTickTime < curBar.UniversalStartTime)
                {
                    IsLastTickWrong = true;
                    return;
                }

                // The first tick opens a bar whose four prices all equal the tick price, with open
                // interest 0.
                if (curBar == null)
                {
                    add_new_range_bar(tickPrice, tickSize, 0, universalTickTime, universalTickTime);
                    return;
                }
                else
                {
                    // Each pass either stretches the last bar or appends a new one, then rereads
                    // the last bar. The tick is finally applied to whichever bar ends up last, so
                    // only that bar receives the tick's size, and stretched or added cover bars
                    // gain no volume.
                    while (!curBar.IsInRangeX100(Instrument.TruncatePrice(tickPrice), Instrument, IntervalMultiplier))
                    {
                        add_new_cover_range_bar(tickPrice >= curBar.High,
                                                tickPrice,
                                                curBar.Close,
                                                universalTickTime, universalTickTime);

                        curBar = (RangeBar)this[Count - 1];
                    }
                }

                // Inside the range, the tick widens the high or low only as needed, sets the
                // close, adds its size to the volume and moves the last tick time.
                if (tickPrice > curBar.High)
                {
                    ((IBarModifier)curBar).High = Instrument.TruncatePrice(tickPrice);
                }

                if (tickPrice < curBar.Low)
                {
                    ((IBarModifier)curBar).Low = Instrument.TruncatePrice(tickPrice);
                }


                ((IBarModifier)curBar).Close = Instrument.TruncatePrice(tickPrice);
                ((IBarModifier)curBar).Volume += tickSize;

                ((IBarModifier)curBar).SetLastTickTime(universalTickTime, Instrument);

                OnLastBarChanged(this, new EventArgs());
            }
        }


        private void update_last_bar(Bar newLastBar)
        {
            // Replays only the close, the volume gained since the bar was last seen and the end
            // time of the given bar, so its open, high and low are not carried over.
            update_last_bar(newLastBar.Close, VolumeSinceLastReport(newLastBar), newLastBar.UniversalEndTime);
        }

        #endregion

        #region BarCollection

        /// <summary>
        /// Quotes don't build range bars; only trades do.
        /// </summary>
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


        public override int IntervalMultiplier { get { return _interval_multiplier; } }

        public override bool CanJoin(int joinFactor)
        {
            return true;
        }

        /// <summary>
        /// Builds a new range collection with the multiplier scaled by joinFactor: 25 × 2 = 50, and
        /// a zero multiplier becomes joinFactor itself. Each bar's close, volume and end time is
        /// replayed as one trade, so the result is rebuilt from closes rather than merged bar by
        /// bar.
        /// </summary>
        public override BarCollection Join(int joinFactor)
        {
            if (joinFactor <= 0 && BarType != BarType.Range)
            {
                throw new ArgumentOutOfRangeException("joinFactor", joinFactor, "joinFactor must be > 0");
            }

            int newInrervalMultiplier = (_interval_multiplier != 0) ? _interval_multiplier * joinFactor : joinFactor;
            RangeBarCollection joinedBars =
                BarFactory.CreateBarCollection(Instrument, BarType,
                                               newInrervalMultiplier, RealTime) as RangeBarCollection;
            for (int i = 0; i < Count; i++)
            {
                Bar bar = this[i];
                // Calling the private method on another instance works because C# access rules
                // apply per type, not per instance.
                joinedBars.update_last_bar(bar.Close, bar.Volume, bar.UniversalEndTime);
            }

            return joinedBars;
        }


        /// <summary>
        /// The last argument is Count before the Add, which is the index the new bar takes.
        /// </summary>
        private void add_new_range_bar(double lastPrice, long volume, long openInterest,
                                       DateTime universalStartTime,
                                       DateTime universalEndTime)
        {
            double open = lastPrice;
            double high, low, close;
            high = close = low = lastPrice;

            Bar newBar = BarFactory.CreateBar(Instrument, BarType, IntervalMultiplier,
                                              universalStartTime, universalEndTime,
                                              open, high, low, close,
                                              openInterest,
                                              volume, Count);
            Add(newBar);
        }

        /// <summary>
        /// Grows or creates a new covering range bar
        /// </summary>
        /// <param name="upDirection">True if up direction. False if down direction.</param>
        private void add_new_cover_range_bar(bool upDirection, double lastPrice, double curClose,
                                             DateTime universalStartTime, DateTime universalEndTime)
        {
            // grow covered bar
            if (Count > 0)
            {
                // The last bar is stretched first. Upward, its close and high move to the smaller
                // of low + range and the target price. Downward, its close and low move to the
                // larger of high − range and the target price. If that changed the high (or the
                // low), the call ends. Only a bar already at its full range leads to a new bar,
                // with curClose taken from the stretched close.
                IBarModifier lastBar = this[Count - 1];

                // Example with multiplier 25, last bar low 100.00 and high 100.20, and a trade at
                // 100.60: limit = min(100.25, 100.60) = 100.25. The high and close become 100.25
                // and the call returns. The next call finds the high already at 100.25 and goes on
                // to add a bar.
                if (upDirection)
                {
                    double limit = Math.Min(Instrument.TruncatePrice(lastBar.Low + (IntervalMultiplier / 100f)),
                                          lastPrice);
                    curClose = lastBar.Close = limit;

                    if (lastBar.High != limit)
                    {
                        lastBar.High = limit;
                        return;
                    }
                }
                else
                {
                    double limit = Math.Max(Instrument.TruncatePrice(lastBar.High - (IntervalMultiplier / 100f)),
                                           lastPrice);
                    curClose = lastBar.Close = limit;

                    if (lastBar.Low != limit)
                    {
                        lastBar.Low = limit;
                        return;
                    }
                }
            }

            double open;
            double high;
            double low;
            double close;

            // when price is close to the zero bar that was created earlier 
            if (Math.Abs(lastPrice - curClose) * 100 <= (IntervalMultiplier + 0.0000001))
            {
                // The target lies within one range of the last close, so the new bar runs from one
                // price step past that close to the target price. The small epsilon keeps a
                // distance of exactly one range, such as 25 against 25, from failing through
                // floating-point rounding.
                close = Instrument.TruncatePrice(lastPrice);
                open = Instrument.TruncatePrice(curClose + ((upDirection) ? Instrument.PriceScale : -Instrument.PriceScale));
                high = Instrument.TruncatePrice((upDirection) ? close : curClose - Instrument.PriceScale);
                low = Instrument.TruncatePrice((upDirection) ? curClose + Instrument.PriceScale : close);
            }
            // ohlc are not close to the previous world
            else
            {
                // The target lies farther away, so a full-range bar starting one step past the
                // last close is added, and later passes of the caller's loop continue from its
                // close. With a step of 0.01, multiplier 25, last close 100.25 and upward
                // direction: open 100.26, high 100.51, low 100.26, close 100.51.
                open = Instrument.TruncatePrice(curClose + ((upDirection) ? Instrument.PriceScale : -Instrument.PriceScale));
                high = Instrument.TruncatePrice((upDirection) ? (open + (IntervalMultiplier / 100f)) : open);
                low = Instrument.TruncatePrice((upDirection) ? open : (open - (IntervalMultiplier / 100f)));
                close = Instrument.TruncatePrice((upDirection) ? high : low);
            }

            // volume=0
            Bar newBar = BarFactory.CreateBar(Instrument, BarType, IntervalMultiplier,
                                              universalStartTime, universalEndTime,
                                              open, high, low, close,
                                              -1, 0, Count);
            Add(newBar);
        }

        protected override bool ShouldRunJoinAlways { get { return true; } }

        #endregion
    }
}
