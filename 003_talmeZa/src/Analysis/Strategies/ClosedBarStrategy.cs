using melretix;
using melretix.Serialization;

using talmeZa.Data;
using talmeZa.Trading;
using talmeZa.Trading.TradeOrders;

namespace talmeZa.Analysis.Strategies
{
    /// <summary>
    /// Base class for strategies thats execute on completed bars only.
    /// </summary>
    [CustomSerializable("{2A841687-469F-44a4-9580-7944D398AF55}")]
    public abstract class ClosedBarStrategy : Strategy, melretix.Drawing.Charts.Components.IGraphComponent
    {
        #region Constructors

        /// <summary>
        /// Parameterless constructor; the analysis context is supplied later through the base
        /// class.
        /// </summary>
        protected ClosedBarStrategy() : base() { }

        protected ClosedBarStrategy(AnalysisContext context) : base(context) { }

        #endregion

        #region Serialization

        /// <summary>
        /// Rebuilds the strategy from serialized data; the base class reads its own state, and this
        /// level adds none.
        /// </summary>
        public ClosedBarStrategy(Serializer serializer) : base(serializer) { }

        /// <summary>
        /// Writes the base state inside a "ClosedBarStrategy" element. The start and end calls must
        /// stay paired around base.Serialize, or the nesting a reader expects will not match.
        /// </summary>
        public override void Serialize(Serializer serializer)
        {
            serializer.ExplicitStartElement("ClosedBarStrategy");
            base.Serialize(serializer);
            serializer.EndElement();
        }
        #endregion

        #region Execution settings

        /// <summary>
        /// Back-testing is fixed on for this class; assignments are accepted but ignored, so a
        /// settings dialog or deserializer cannot turn it off.
        /// </summary>
        public override bool BackTestingExecution
        {
            get
            {
                return true;
            }
            set
            {
                // always true
            }
        }

        /// <summary>
        /// Real-time execution is fixed off; the setter deliberately discards the value so this
        /// class never runs on live ticks.
        /// </summary>
        public override bool RealTimeExecution
        {
            get
            {
                return false;
            }
            set
            {
                // always false
            }
        }

        /// <summary>
        ///  Indicates that this strategy executes on live data. Always returns false.
        /// </summary>
        public override bool IsRealTimeStrategy
        {
            // Kept consistent with RealTimeExecution, which is also always false.
            get
            {
                return false;
            }
        }

        #endregion

        #region TradeFunctions

        #region Long Entries

        #region BuyThisBarOnClose

        /// <summary>
        /// Every entry and exit helper below follows the same rules. Nothing is queued while the
        /// newest bar is still live, so the strategy only ever acts on completed bars. A size of
        /// zero or less is dropped silently unless defaultTradeSize is set. The order is anchored
        /// to Context.Bars[0], the bar being evaluated.
        /// </summary>
        private void buy_on_close(string tradeName, int tradeSize, bool defaultTradeSize)
        {
            if (!Context.Bars.LastBarIsRealTime)
            {
                // The overloads without a size pass -1 together with defaultTradeSize = true. The
                // flag, not the number, is what lets that call through. For example,
                // BuyThisBarOnClose(5) queues an order of 5 units. BuyThisBarOnClose(0) queues
                // nothing. BuyThisBarOnClose() queues an order flagged to use the default size.
                if (tradeSize > 0 || defaultTradeSize)
                {
                    OpeningOrder order = new BuyThisBarOnCloseOrder(this, Context.Bars[0], tradeName, tradeSize);
                    // The flag is set before the order is added, so the queue never holds an order
                    // whose size mode is still unset.
                    order.UseDefaultTradeSize = defaultTradeSize;
                    // The order only waits in the pending list here; filling it is left to
                    // whatever processes Context.UnfilledTradeOrders.
                    Context.UnfilledTradeOrders.Add(order);
                }
            }
        }

        /// <summary>
        /// Place a buy order on the current bar's close.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param><param name="tradeSize">The number of shares, or other unit, to trade.</param>
        protected void BuyThisBarOnClose(string tradeName, int tradeSize)
        {
            buy_on_close(tradeName, tradeSize, false);
        }
        /// <summary>
        /// Place a buy order on the current bar's close.
        /// </summary>
        /// <param name="tradeSize">The number of shares, or other unit, to trade.</param>
        protected void BuyThisBarOnClose(int tradeSize)
        {
            BuyThisBarOnClose(null, tradeSize);
        }
        /// <summary>
        /// Place a buy order on the current bar's close.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        protected void BuyThisBarOnClose(string tradeName)
        {
            buy_on_close(tradeName, -1, true);
        }
        /// <summary>
        /// Place a buy order on the current bar's close.
        /// </summary>
        protected void BuyThisBarOnClose()
        {
            BuyThisBarOnClose(null);
        }

        #endregion

        #region BuyNextBarAtOpen

        /// <summary>
        /// Same guards as buy_on_close. The order is tied to the current bar, but the class name
        /// indicates it fills at the following bar's open.
        /// </summary>
        private void buy_at_open(string tradeName, int tradeSize, bool defaultTradeSize)
        {
            if (!Context.Bars.LastBarIsRealTime)
            {
                if (tradeSize > 0 || defaultTradeSize)
                {
                    OpeningOrder order = new BuyNextBarAtOpenOrder(this, Context.Bars[0], tradeName, tradeSize);
                    order.UseDefaultTradeSize = defaultTradeSize;
                    Context.UnfilledTradeOrders.Add(order);
                }
            }
        }

        /// <summary>
        /// Place a buy order on the next bar's open.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param><param name="tradeSize">The number of shares, or other unit, to trade.</param>
        protected void BuyNextBarAtOpen(string tradeName, int tradeSize)
        {
            buy_at_open(tradeName, tradeSize, false);
        }
        /// <summary>
        /// Place a buy order on the next bar's open.
        /// </summary>
        /// <param name="tradeSize">The number of shares, or other unit, to trade.</param>
        protected void BuyNextBarAtOpen(int tradeSize)
        {
            BuyNextBarAtOpen(null, tradeSize);
        }
        /// <summary>
        /// Place a buy order on the next bar's open.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        protected void BuyNextBarAtOpen(string tradeName)
        {
            buy_at_open(tradeName, -1, true);
        }
        /// <summary>
        /// Place a buy order on the next bar's open.
        /// </summary>
        protected void BuyNextBarAtOpen()
        {
            BuyNextBarAtOpen(null);
        }

        #endregion

        #region BuyNextBarAtMarket

        /// <summary>
        /// Same guards as buy_on_close, creating a next-bar market order.
        /// </summary>
        private void buy_at_market(string tradeName, int tradeSize, bool defaultTradeSize)
        {
            if (!Context.Bars.LastBarIsRealTime)
            {
                if (tradeSize > 0 || defaultTradeSize)
                {
                    OpeningOrder order = new BuyNextBarAtMarketOrder(this, Context.Bars[0], tradeName, tradeSize);
                    order.UseDefaultTradeSize = defaultTradeSize;
                    Context.UnfilledTradeOrders.Add(order);
                }
            }
        }

        /// <summary>
        /// Place a market buy order on the next bar.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param><param name="tradeSize">The number of shares, or other unit, to trade.</param>
        protected void BuyNextBarAtMarket(string tradeName, int tradeSize)
        {
            buy_at_market(tradeName, tradeSize, false);
        }
        /// <summary>
        /// Place a market buy order on the next bar.
        /// </summary>
        /// <param name="tradeSize">The number of shares, or other unit, to trade.</param>
        protected void BuyNextBarAtMarket(int tradeSize)
        {
            BuyNextBarAtMarket(null, tradeSize);
        }
        /// <summary>
        /// Place a market buy order on the next bar.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        protected void BuyNextBarAtMarket(string tradeName)
        {
            buy_at_market(tradeName, -1, true);
        }
        /// <summary>
        /// Place a market buy order on the next bar.
        /// </summary>
        protected void BuyNextBarAtMarket()
        {
            BuyNextBarAtMarket(null);
        }

        #endregion

        #region BuyNextBarAtLimit

        /// <summary>
        /// A limit price of zero or less makes the call a no-op, checked before the size. For
        /// example, BuyNextBarAtLimit(0.0, 10) queues nothing, while BuyNextBarAtLimit(25.5, 10)
        /// queues a limit order for 10 units.
        /// </summary>
        private void buy_at_limit(string tradeName, double limitPrice, int tradeSize, bool defaultTradeSize)
        {
            if (!Context.Bars.LastBarIsRealTime)
            {
                if (limitPrice > 0)
                {
                    if (tradeSize > 0 || defaultTradeSize)
                    {
                        OpeningOrder order = new BuyNextBarAtLimitOrder(this, Context.Bars[0], tradeName, limitPrice, tradeSize);
                        order.UseDefaultTradeSize = defaultTradeSize;
                        Context.UnfilledTradeOrders.Add(order);
                    }
                }
            }
        }

        /// <summary>
        /// Place a limit buy order on the next bar.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param><param name="limitPrice">The price at which an entry should be attempted. Trades will not execute above this limit.</param><param name="tradeSize">The number of shares, or other unit, to trade.</param>
        protected void BuyNextBarAtLimit(string tradeName, double limitPrice, int tradeSize)
        {
            buy_at_limit(tradeName, limitPrice, tradeSize, false);
        }
        /// <summary>
        /// Place a limit buy order on the next bar.
        /// </summary>
        /// <param name="limitPrice">The price at which an entry should be attempted. Trades will not execute above this limit.</param><param name="tradeSize">The number of shares, or other unit, to trade.</param>
        protected void BuyNextBarAtLimit(double limitPrice, int tradeSize)
        {
            BuyNextBarAtLimit(null, limitPrice, tradeSize);
        }
        /// <summary>
        /// Place a limit buy order on the next bar.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param><param name="limitPrice">The price at which an entry should be attempted. Trades will not execute above this limit.</param>
        protected void BuyNextBarAtLimit(string tradeName, double limitPrice)
        {
            buy_at_limit(tradeName, limitPrice, -1, true);
        }
        /// <summary>
        /// Place a limit buy order on the next bar.
        /// </summary>
        /// <param name="limitPrice">The price at which an entry should be attempted. Trades will not execute above this limit.</param>
        protected void BuyNextBarAtLimit(double limitPrice)
        {
            BuyNextBarAtLimit(null, limitPrice);
        }

        #endregion

        #region BuyNextBarAtStop

        /// <summary>
        /// A stop price of zero or less drops the request before the size is checked.
        /// </summary>
        private void buy_at_stop(string tradeName, double stopPrice, int tradeSize, bool defaultTradeSize)
        {
            if (!Context.Bars.LastBarIsRealTime)
            {
                if (stopPrice > 0)
                {
                    if (tradeSize > 0 || defaultTradeSize)
                    {
                        OpeningOrder order = new BuyNextBarAtStopOrder(this, Context.Bars[0], tradeName, stopPrice, tradeSize);
                        order.UseDefaultTradeSize = defaultTradeSize;
                        Context.UnfilledTradeOrders.Add(order);
                    }
                }
            }
        }

        /// <summary>
        /// Place a stop order on the next bar.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param><param name="stopPrice">The price at which an entry should be attempted. Trades will not execute above this limit.</param><param name="tradeSize">The number of shares, or other unit, to trade.</param>
        protected void BuyNextBarAtStop(string tradeName, double stopPrice, int tradeSize)
        {
            buy_at_stop(tradeName, stopPrice, tradeSize, false);
        }
        /// <summary>
        /// Place a stop buy order on the next bar.
        /// </summary>
        /// <param name="stopPrice">The price at which an entry should be attempted. Trades will not execute above this limit.</param><param name="tradeSize">The number of shares, or other unit, to trade.</param>
        protected void BuyNextBarAtStop(double stopPrice, int tradeSize)
        {
            BuyNextBarAtStop(null, stopPrice, tradeSize);
        }
        /// <summary>
        /// Place a stop order on the next bar.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param><param name="stopPrice">The price at which an entry should be attempted. Trades will not execute above this limit.</param>
        protected void BuyNextBarAtStop(string tradeName, double stopPrice)
        {
            buy_at_stop(tradeName, stopPrice, -1, true);
        }
        /// <summary>
        /// Place a stop buy order on the next bar.
        /// </summary>
        /// <param name="stopPrice">The price at which an entry should be attempted. Trades will not execute above this limit.</param>
        protected void BuyNextBarAtStop(double stopPrice)
        {
            BuyNextBarAtStop(null, stopPrice);
        }

        #endregion

        #region BuyNextBarAtOpenOfNextBarLimit

        /// <summary>
        /// The relative price is passed through unchecked; it is an offset, not an absolute price,
        /// so zero or negative values are allowed here.
        /// </summary>
        private void buy_at_next_open_limit(string tradeName, double relativePrice, int tradeSize, bool defaultTradeSize)
        {
            if (!Context.Bars.LastBarIsRealTime)
            {
                if (tradeSize > 0 || defaultTradeSize)
                {
                    OpeningOrder order = new BuyNextBarAtOpenOfNextBarLimitOrder(this, Context.Bars[0], tradeName, relativePrice, tradeSize);
                    order.UseDefaultTradeSize = defaultTradeSize;
                    Context.UnfilledTradeOrders.Add(order);
                }
            }
        }

        /// <summary>
        /// Submits a buy limit order on the next bar at the next bars open, using the previous bar's close as the reference price.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="relativePrice">The price offset added or subtracted from the reference price (previous bar's close).</param>
        /// <param name="tradeSize">The number of shares, or other unit, to trade.</param>
        protected void BuyNextBarAtOpenOfNextBarLimit(string tradeName, double relativePrice, int tradeSize)
        {
            buy_at_next_open_limit(tradeName, relativePrice, tradeSize, false);
        }
        /// <summary>
        /// Submits a buy limit order on the next bar at the next bars open, using the previous bar's close as the reference price.
        /// </summary>
        /// <param name="relativePrice">The price offset added or subtracted from the reference price (previous bar's close).</param>
        /// <param name="tradeSize">The number of shares, or other unit, to trade.</param>
        protected void BuyNextBarAtOpenOfNextBarLimit(double relativePrice, int tradeSize)
        {
            BuyNextBarAtOpenOfNextBarLimit(null, relativePrice, tradeSize);
        }
        /// <summary>
        /// Submits a buy limit order on the next bar at the next bars open, using the previous bar's close as the reference price.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="relativePrice">The price offset added or subtracted from the reference price (previous bar's close).</param>
        protected void BuyNextBarAtOpenOfNextBarLimit(string tradeName, double relativePrice)
        {
            buy_at_next_open_limit(tradeName, relativePrice, -1, true);
        }
        /// <summary>
        /// Submits a buy limit order on the next bar at the next bars open, using the previous bar's close as the reference price.
        /// </summary>
        /// <param name="relativePrice">The price offset added or subtracted from the reference price (previous bar's close).</param>
        protected void BuyNextBarAtOpenOfNextBarLimit(double relativePrice)
        {
            BuyNextBarAtOpenOfNextBarLimit(null, relativePrice);
        }

        #endregion

        #region BuyNextBarAtOpenOfNextBarStop

        /// <summary>
        /// As with the limit variant, the relative offset is not range-checked; only the live-bar
        /// and size guards apply.
        /// </summary>
        private void buy_at_next_open_stop(string tradeName, double relativePrice, int tradeSize, bool defaultTradeSize)
        {
            if (!Context.Bars.LastBarIsRealTime)
            {
                if (tradeSize > 0 || defaultTradeSize)
                {
                    OpeningOrder order = new BuyNextBarAtOpenOfNextBarStopOrder(this, Context.Bars[0], tradeName, relativePrice, tradeSize);
                    order.UseDefaultTradeSize = defaultTradeSize;
                    Context.UnfilledTradeOrders.Add(order);
                }
            }
        }

        /// <summary>
        /// Submits a buy stop order on the next bar at the next bars open, using the previous bar's close as the reference price.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="relativePrice">The price offset added or subtracted from the reference price (previous bar's close).</param>
        /// <param name="tradeSize">The number of shares, or other unit, to trade.</param>
        protected void BuyNextBarAtOpenOfNextBarStop(string tradeName, double relativePrice, int tradeSize)
        {
            buy_at_next_open_stop(tradeName, relativePrice, tradeSize, false);
        }
        /// <summary>
        /// Submits a buy stop order on the next bar at the next bars open, using the previous bar's close as the reference price.
        /// </summary>
        /// <param name="relativePrice">The price offset added or subtracted from the reference price (previous bar's close).</param>
        /// <param name="tradeSize">The number of shares, or other unit, to trade.</param>
        protected void BuyNextBarAtOpenOfNextBarStop(double relativePrice, int tradeSize)
        {
            BuyNextBarAtOpenOfNextBarStop(null, relativePrice, tradeSize);
        }
        /// <summary>
        /// Submits a buy stop order on the next bar at the next bars open, using the previous bar's close as the reference price.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="relativePrice">The price offset added or subtracted from the reference price (previous bar's close).</param>
        protected void BuyNextBarAtOpenOfNextBarStop(string tradeName, double relativePrice)
        {
            buy_at_next_open_stop(tradeName, relativePrice, -1, true);
        }
        /// <summary>
        /// Submits a buy stop order on the next bar at the next bars open, using the previous bar's close as the reference price.
        /// </summary>
        /// <param name="relativePrice">The price offset added or subtracted from the reference price (previous bar's close).</param>
        protected void BuyNextBarAtOpenOfNextBarStop(double relativePrice)
        {
            BuyNextBarAtOpenOfNextBarStop(null, relativePrice);
        }

        #endregion

        #endregion

        #region Long Exits

        #region SellThisBarOnClose

        /// <summary>
        /// Exit helpers carry two extra switches. tradeSizeIsTotal marks the size as a total for
        /// the order to interpret. sellFromSpecifiedEntry restricts the exit to the position opened
        /// by the entry named in tradeName. Both are handed to the order unchanged.
        /// </summary>
        private void sell_on_close(string tradeName, int tradeSize, bool tradeSizeIsTotal, bool sellFromSpecifiedEntry, bool defaultTradeSize)
        {
            if (!Context.Bars.LastBarIsRealTime)
            {
                if (tradeSize > 0 || defaultTradeSize)
                {
                    // The variable is typed as TradeOrder rather than OpeningOrder because this
                    // order closes a position.
                    TradeOrder order = new SellThisBarOnCloseOrder(this, Context.Bars[0], tradeName, tradeSize, tradeSizeIsTotal, sellFromSpecifiedEntry);
                    order.UseDefaultTradeSize = defaultTradeSize;
                    Context.UnfilledTradeOrders.Add(order);
                }
            }
        }

        /// <summary>
        /// Places a sell order on the current bar's close.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="tradeSize">The number of units to liquidate.  Ideally, this is specified using a positive value.</param>
        protected void SellThisBarOnClose(string tradeName, int tradeSize)
        {
            // Plain form: size not total, not tied to a named entry, explicit size that must be
            // positive.
            sell_on_close(tradeName, tradeSize, false, false, false);
        }
        /// <summary>
        /// Places a sell order on the current bar's close.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="tradeSize">The number of units to liquidate.  Ideally, this is specified using a positive value.</param>
        protected void SellThisBarOnCloseTotal(string tradeName, int tradeSize)
        {
            // Same as SellThisBarOnClose but the size is marked as a total.
            sell_on_close(tradeName, tradeSize, true, false, false);
        }
        /// <summary>
        /// Places a sell order on the current bar's close.  The open position must be entered by the entry trade order having the name specified in the tradeName argument.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="tradeSize">The number of units to liquidate.  Ideally, this is specified using a positive value.</param>
        protected void SellThisBarOnCloseFromEntry(string tradeName, int tradeSize)
        {
            // Exits only the position opened by the entry named tradeName.
            sell_on_close(tradeName, tradeSize, false, true, false);
        }
        /// <summary>
        /// Places a sell order on the current bar's close.  The open position must be entered by the entry trade order having the name specified in the tradeName argument.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="tradeSize">The number of units to liquidate.  Ideally, this is specified using a positive value.</param>
        protected void SellThisBarOnCloseFromEntryTotal(string tradeName, int tradeSize)
        {
            // Combines the named-entry restriction with a total size.
            sell_on_close(tradeName, tradeSize, true, true, false);
        }
        /// <summary>
        /// Places a sell order on the current bar's close with no trade name specified.
        /// </summary>
        /// <param name="tradeSize">The number of units to liquidate.  Ideally, this is specified using a positive value.</param>
        protected void SellThisBarOnClose(int tradeSize)
        {
            SellThisBarOnClose(null, tradeSize);
        }
        /// <summary>
        /// Places a sell order on the current bar's close with no trade name specified.
        /// </summary>
        /// <param name="tradeSize">The number of units to liquidate.  Ideally, this is specified using a positive value.</param>
        protected void SellThisBarOnCloseTotal(int tradeSize)
        {
            SellThisBarOnCloseTotal(null, tradeSize);
        }
        /// <summary>
        /// Places a sell order on the current bar's close using the total quantity of the position.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        protected void SellThisBarOnClose(string tradeName)
        {
            // Uses the default size with the sentinel -1; the size-total switch passed here is
            // true.
            sell_on_close(tradeName, -1, true, false, true);
        }
        /// <summary>
        /// Places a sell order on the current bar's close with no trade name specified, and using a trade size equal to the quantity of the entire position.
        /// </summary>
        protected void SellThisBarOnClose()
        {
            SellThisBarOnClose(null);
        }

        #endregion

        #region SellNextBarAtOpen

        /// <summary>
        /// Same guards as sell_on_close, creating an order for the next bar's open.
        /// </summary>
        private void sell_at_open(string tradeName, int tradeSize, bool tradeSizeIsTotal, bool sellFromSpecifiedEntry, bool defaultTradeSize)
        {
            if (!Context.Bars.LastBarIsRealTime)
            {
                if (tradeSize > 0 || defaultTradeSize)
                {
                    TradeOrder order = new SellNextBarBarAtOpenOrder(this, Context.Bars[0], tradeName, tradeSize, tradeSizeIsTotal, sellFromSpecifiedEntry);
                    order.UseDefaultTradeSize = defaultTradeSize;
                    Context.UnfilledTradeOrders.Add(order);
                }
            }
        }

        /// <summary>
        /// Places a market sell order on the next bar.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="tradeSize">The number of units to liquidate.  Ideally, this is specified using a positive value.</param>
        protected void SellNextBarAtOpen(string tradeName, int tradeSize)
        {
            sell_at_open(tradeName, tradeSize, false, false, false);
        }
        /// <summary>
        /// Places a market sell order on the next bar.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="tradeSize">The number of units to liquidate.  Ideally, this is specified using a positive value.</param>
        protected void SellNextBarAtOpenTotal(string tradeName, int tradeSize)
        {
            sell_at_open(tradeName, tradeSize, true, false, false);
        }
        /// <summary>
        /// Places a market sell order on the next bar.  The open position must be entered by the entry trade order having the name specified in the tradeName argument.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="tradeSize">The number of units to liquidate.  Ideally, this is specified using a positive value.</param>
        protected void SellNextBarAtOpenFromEntry(string tradeName, int tradeSize)
        {
            sell_at_open(tradeName, tradeSize, false, true, false);
        }
        /// <summary>
        /// Places a market sell order on the next bar.  The open position must be entered by the entry trade order having the name specified in the tradeName argument.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="tradeSize">The number of units to liquidate.  Ideally, this is specified using a positive value.</param>
        protected void SellNextBarAtOpenFromEntryTotal(string tradeName, int tradeSize)
        {
            sell_at_open(tradeName, tradeSize, true, true, false);
        }
        /// <summary>
        /// Places a market sell order on the next bar with no trade name specified.
        /// </summary>
        /// <param name="tradeSize">The number of units to liquidate.  Ideally, this is specified using a positive value.</param>
        protected void SellNextBarAtOpen(int tradeSize)
        {
            SellNextBarAtOpen(null, tradeSize);
        }
        /// <summary>
        /// Places a market sell order on the next bar with no trade name specified.
        /// </summary>
        /// <param name="tradeSize">The number of units to liquidate.  Ideally, this is specified using a positive value.</param>
        protected void SellNextBarAtOpenTotal(int tradeSize)
        {
            SellNextBarAtOpenTotal(null, tradeSize);
        }
        /// <summary>
        /// Places a market sell order on the next bar using the total quantity of the position.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        protected void SellNextBarAtOpen(string tradeName)
        {
            // Default-size exit; here the size is also marked as total.
            sell_at_open(tradeName, -1, true, false, true);
        }
        /// <summary>
        /// Places a market sell order on the next bar with no trade name specified, and using a trade size equal to the quantity of the entire position.
        /// </summary>
        protected void SellNextBarAtOpen()
        {
            SellNextBarAtOpen(null);
        }

        #endregion

        #region SellNextBarAtMarket

        /// <summary>
        /// Same guards as sell_on_close, creating a next-bar market exit.
        /// </summary>
        private void sell_at_market(string tradeName, int tradeSize, bool tradeSizeIsTotal, bool sellFromSpecifiedEntry, bool defaultTradeSize)
        {
            if (!Context.Bars.LastBarIsRealTime)
            {
                if (tradeSize > 0 || defaultTradeSize)
                {
                    TradeOrder order = new SellNextBarAtMarketOrder(this, Context.Bars[0], tradeName, tradeSize, tradeSizeIsTotal, sellFromSpecifiedEntry);
                    order.UseDefaultTradeSize = defaultTradeSize;
                    Context.UnfilledTradeOrders.Add(order);
                }
            }
        }

        /// <summary>
        /// Places a market sell order on the next bar.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="tradeSize">The number of units to liquidate.  Ideally, this is specified using a positive value.</param>
        protected void SellNextBarAtMarket(string tradeName, int tradeSize)
        {
            sell_at_market(tradeName, tradeSize, false, false, false);
        }
        /// <summary>
        /// Places a market sell order on the next bar.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="tradeSize">The number of units to liquidate.  Ideally, this is specified using a positive value.</param>
        protected void SellNextBarAtMarketTotal(string tradeName, int tradeSize)
        {
            sell_at_market(tradeName, tradeSize, true, false, false);
        }
        /// <summary>
        /// Places a market sell order on the next bar.  The open position must be entered by the entry trade order having the name specified in the tradeName argument.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="tradeSize">The number of units to liquidate.  Ideally, this is specified using a positive value.</param>
        protected void SellNextBarAtMarketFromEntry(string tradeName, int tradeSize)
        {
            sell_at_market(tradeName, tradeSize, false, true, false);
        }
        /// <summary>
        /// Places a market sell order on the next bar.  The open position must be entered by the entry trade order having the name specified in the tradeName argument.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="tradeSize">The number of units to liquidate.  Ideally, this is specified using a positive value.</param>
        protected void SellNextBarAtMarketFromEntryTotal(string tradeName, int tradeSize)
        {
            sell_at_market(tradeName, tradeSize, true, true, false);
        }
        /// <summary>
        /// Places a market sell order on the next bar with no trade name specified.
        /// </summary>
        /// <param name="tradeSize">The number of units to liquidate.  Ideally, this is specified using a positive value.</param>
        protected void SellNextBarAtMarket(int tradeSize)
        {
            SellNextBarAtMarket(null, tradeSize);
        }
        /// <summary>
        /// Places a market sell order on the next bar with no trade name specified.
        /// </summary>
        /// <param name="tradeSize">The number of units to liquidate.  Ideally, this is specified using a positive value.</param>
        protected void SellNextBarAtMarketTotal(int tradeSize)
        {
            SellNextBarAtMarketTotal(null, tradeSize);
        }
        /// <summary>
        /// Places a market sell order on the next bar using the total quantity of the position.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        protected void SellNextBarAtMarket(string tradeName)
        {
            // Default-size exit with the size marked as total.
            sell_at_market(tradeName, -1, true, false, true);
        }
        /// <summary>
        /// Places a market sell order on the next bar with no trade name specified, and using a trade size equal to the quantity of the entire position.
        /// </summary>
        protected void SellNextBarAtMarket()
        {
            SellNextBarAtMarket(null);
        }

        #endregion

        #region SellNextBarAtLimit

        /// <summary>
        /// Besides the live-bar and size guards, a limit price of zero or less makes this a no-op.
        /// </summary>
        private void sell_at_limit(string tradeName, double limitPrice, int tradeSize, bool tradeSizeIsTotal, bool sellFromSpecifiedEntry, bool defaultTradeSize)
        {
            if (!Context.Bars.LastBarIsRealTime)
            {
                if (limitPrice > 0)
                {
                    if (tradeSize > 0 || defaultTradeSize)
                    {
                        TradeOrder order = new SellNextBarAtLimitOrder(this, Context.Bars[0], tradeName, limitPrice, tradeSize, tradeSizeIsTotal, sellFromSpecifiedEntry);
                        order.UseDefaultTradeSize = defaultTradeSize;
                        Context.UnfilledTradeOrders.Add(order);
                    }
                }
            }
        }

        /// <summary>
        /// Places a limit order to exit the prevailing long position only.  Specify the price at which the exiting position will execute.
        /// </summary>
        /// <param name="tradeName">The name specified in the buy order (or orders, if multiple fills are expected on entry) of the position to be exited.</param>
        /// <param name="limitPrice">The price at which the exiting position will execute.</param>
        /// <param name="tradeSize">The number of units to liquidate.  Ideally, this is specified using a positive value.</param>
        protected void SellNextBarAtLimit(string tradeName, double limitPrice, int tradeSize)
        {
            sell_at_limit(tradeName, limitPrice, tradeSize, false, false, false);
        }
        /// <summary>
        /// Places a limit order to exit the prevailing long position only.  Specify the price at which the exiting position will execute.
        /// </summary>
        /// <param name="tradeName">The name specified in the buy order (or orders, if multiple fills are expected on entry) of the position to be exited.</param>
        /// <param name="limitPrice">The price at which the exiting position will execute.</param>
        /// <param name="tradeSize">The number of units to liquidate.  Ideally, this is specified using a positive value.</param>
        protected void SellNextBarAtLimitTotal(string tradeName, double limitPrice, int tradeSize)
        {
            sell_at_limit(tradeName, limitPrice, tradeSize, true, false, false);
        }
        /// <summary>
        /// Places a limit order to exit the prevailing long position only.  Specify the price at which the exiting position will execute.
        /// </summary>
        /// <param name="tradeName">The name specified in the buy order (or orders, if multiple fills are expected on entry) of the position to be exited.</param>
        /// <param name="limitPrice">The price at which the exiting position will execute.</param>
        /// <param name="tradeSize">The number of units to liquidate.  Ideally, this is specified using a positive value.</param>
        protected void SellNextBarAtLimitFromEntry(string tradeName, double limitPrice, int tradeSize)
        {
            sell_at_limit(tradeName, limitPrice, tradeSize, false, true, false);
        }
        /// <summary>
        /// Places a limit order to exit the prevailing long position only.  Specify the price at which the exiting position will execute.
        /// </summary>
        /// <param name="tradeName">The name specified in the buy order (or orders, if multiple fills are expected on entry) of the position to be exited.</param>
        /// <param name="limitPrice">The price at which the exiting position will execute.</param>
        /// <param name="tradeSize">The number of units to liquidate.  Ideally, this is specified using a positive value.</param>
        protected void SellNextBarAtLimitFromEntryTotal(string tradeName, double limitPrice, int tradeSize)
        {
            sell_at_limit(tradeName, limitPrice, tradeSize, true, true, false);
        }
        /// <summary>
        /// Places a limit order to exit the prevailing long position only.  Specify the price at which the exiting position will execute.
        /// </summary>
        /// <param name="limitPrice">The price at which the exiting position will execute.</param>
        /// <param name="tradeSize">The number of units to liquidate.  Ideally, this is specified using a positive value.</param>
        protected void SellNextBarAtLimit(double limitPrice, int tradeSize)
        {
            SellNextBarAtLimit(null, limitPrice, tradeSize);
        }
        /// <summary>
        /// Places a limit order to exit the prevailing long position only.  Specify the price at which the exiting position will execute.
        /// </summary>
        /// <param name="limitPrice">The price at which the exiting position will execute.</param>
        /// <param name="tradeSize">The number of units to liquidate.  Ideally, this is specified using a positive value.</param>
        protected void SellNextBarAtLimitTotal(double limitPrice, int tradeSize)
        {
            SellNextBarAtLimitTotal(null, limitPrice, tradeSize);
        }
        /// <summary>
        /// Places a limit order to exit the prevailing long position only.  Specify the price at which the exiting position will execute.  The whole position will be exited.
        /// </summary>
        /// <param name="tradeName">The name specified in the buy order (or orders, if multiple fills are expected on entry) of the position to be exited.</param>
        /// <param name="limitPrice">The price at which the exiting position will execute.</param>
        protected void SellNextBarAtLimit(string tradeName, double limitPrice)
        {
            // Whole-position form: default size, marked total, no named-entry restriction.
            sell_at_limit(tradeName, limitPrice, -1, true, false, true);
        }
        /// <summary>
        /// Places a limit order to exit the prevailing long position only.  Specify the price at which the exiting position will execute.  The whole position will be exited.
        /// </summary>
        /// <param name="limitPrice">The price at which the exiting position will execute.</param>
        protected void SellNextBarAtLimit(double limitPrice)
        {
            SellNextBarAtLimit(null, limitPrice);
        }

        #endregion

        #region SellNextBarAtStop

        /// <summary>
        /// A stop price of zero or less drops the request.
        /// </summary>
        private void sell_at_stop(string tradeName, double stopPrice, int tradeSize, bool tradeSizeIsTotal, bool sellFromSpecifiedEntry, bool defaultTradeSize)
        {
            if (!Context.Bars.LastBarIsRealTime)
            {
                if (stopPrice > 0)
                {
                    if (tradeSize > 0 || defaultTradeSize)
                    {
                        TradeOrder order = new SellNextBarAtStopOrder(this, Context.Bars[0], tradeName, stopPrice, tradeSize, tradeSizeIsTotal, sellFromSpecifiedEntry);
                        order.UseDefaultTradeSize = defaultTradeSize;
                        Context.UnfilledTradeOrders.Add(order);
                    }
                }
            }
        }

        /// <summary>
        /// Places a stop sell order on the next bar.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="stopPrice">The price at which an entry should be attempted. Trades will not execute above this limit.</param>
        /// <param name="tradeSize">The number of units to liquidate.  Ideally, this is specified using a positive value.</param>
        protected void SellNextBarAtStop(string tradeName, double stopPrice, int tradeSize)
        {
            sell_at_stop(tradeName, stopPrice, tradeSize, false, false, false);
        }
        /// <summary>
        /// Places a stop sell order on the next bar.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="stopPrice">The price at which an entry should be attempted. Trades will not execute above this limit.</param>
        /// <param name="tradeSize">The number of units to liquidate.  Ideally, this is specified using a positive value.</param>
        protected void SellNextBarAtStopTotal(string tradeName, double stopPrice, int tradeSize)
        {
            sell_at_stop(tradeName, stopPrice, tradeSize, true, false, false);
        }
        /// <summary>
        /// Places a stop sell order on the next bar.  The open position must be entered by the entry trade order having the name specified in the tradeName argument.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="stopPrice">The price at which an entry should be attempted. Trades will not execute above this limit.</param>
        /// <param name="tradeSize">The number of units to liquidate.  Ideally, this is specified using a positive value.</param>
        protected void SellNextBarAtStopFromEntry(string tradeName, double stopPrice, int tradeSize)
        {
            sell_at_stop(tradeName, stopPrice, tradeSize, false, true, false);
        }
        /// <summary>
        /// Places a stop sell order on the next bar.  The open position must be entered by the entry trade order having the name specified in the tradeName argument.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="stopPrice">The price at which an entry should be attempted. Trades will not execute above this limit.</param>
        /// <param name="tradeSize">The number of units to liquidate.  Ideally, this is specified using a positive value.</param>
        protected void SellNextBarAtStopFromEntryTotal(string tradeName, double stopPrice, int tradeSize)
        {
            sell_at_stop(tradeName, stopPrice, tradeSize, true, true, false);
        }
        /// <summary>
        /// Places a stop sell order on the next bar with no trade name specified.
        /// </summary>
        /// <param name="stopPrice">The price at which an entry should be attempted. Trades will not execute above this limit.</param>
        /// <param name="tradeSize">The number of units to liquidate.  Ideally, this is specified using a positive value.</param>
        protected void SellNextBarAtStop(double stopPrice, int tradeSize)
        {
            SellNextBarAtStop(null, stopPrice, tradeSize);
        }
        /// <summary>
        /// Places a stop sell order on the next bar with no trade name specified.
        /// </summary>
        /// <param name="stopPrice">The price at which an entry should be attempted. Trades will not execute above this limit.</param>
        /// <param name="tradeSize">The number of units to liquidate.  Ideally, this is specified using a positive value.</param>
        protected void SellNextBarAtStopTotal(double stopPrice, int tradeSize)
        {
            SellNextBarAtStopTotal(null, stopPrice, tradeSize);
        }
        /// <summary>
        /// Places a stop sell order on the next bar using the total quantity of the position.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="stopPrice">The price at which an entry should be attempted. Trades will not execute above this limit.</param>
        protected void SellNextBarAtStop(string tradeName, double stopPrice)
        {
            // Whole-position form: default size, marked total.
            sell_at_stop(tradeName, stopPrice, -1, true, false, true);
        }
        /// <summary>
        /// Places a stop sell order on the next bar with no trade name specified, and using a trade size equal to the quantity of the entire position.
        /// </summary>
        /// <param name="stopPrice">The price at which an entry should be attempted. Trades will not execute above this limit.</param>
        protected void SellNextBarAtStop(double stopPrice)
        {
            SellNextBarAtStop(null, stopPrice);
        }

        #endregion

        #region SellNextBarAtOpenOfNextBarLimit

        /// <summary>
        /// The relative offset is not range-checked; only the live-bar and size guards apply.
        /// </summary>
        private void sell_at_next_open_limit(string tradeName, double relativePrice, int tradeSize, bool tradeSizeIsTotal, bool sellFromSpecifiedEntry, bool defaultTradeSize)
        {
            if (!Context.Bars.LastBarIsRealTime)
            {
                if (tradeSize > 0 || defaultTradeSize)
                {
                    TradeOrder order = new SellNextBarAtOpenOfNextBarLimitOrder(this, Context.Bars[0], tradeName, relativePrice, tradeSize, tradeSizeIsTotal, sellFromSpecifiedEntry);
                    order.UseDefaultTradeSize = defaultTradeSize;
                    Context.UnfilledTradeOrders.Add(order);
                }
            }
        }

        /// <summary>
        /// Submits a limit order to sell on the next bar at the next bars open, using the previous bar's close as a reference price.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="relativePrice">The price offset to be added or subtracted from the reference price (the previous bar's close).</param>
        /// <param name="tradeSize">The number of units to liquidate.  Ideally, this is specified using a positive value.</param>
        protected void SellNextBarAtOpenOfNextBarLimit(string tradeName, double relativePrice, int tradeSize)
        {
            sell_at_next_open_limit(tradeName, relativePrice, tradeSize, false, false, false);
        }
        /// <summary>
        /// Submits a limit order to sell on the next bar at the next bars open, using the previous bar's close as a reference price.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="relativePrice">The price offset to be added or subtracted from the reference price (the previous bar's close).</param>
        /// <param name="tradeSize">The number of units to liquidate.  Ideally, this is specified using a positive value.</param>
        protected void SellNextBarAtOpenOfNextBarLimitTotal(string tradeName, double relativePrice, int tradeSize)
        {
            sell_at_next_open_limit(tradeName, relativePrice, tradeSize, true, false, false);
        }
        /// <summary>
        /// Submits a limit order to sell on the next bar at the next bars open, using the previous bar's close as a reference price.  The open position must be entered by the entry trade order having the name specified in the tradeName argument.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="relativePrice">The price offset to be added or subtracted from the reference price (the previous bar's close).</param>
        /// <param name="tradeSize">The number of units to liquidate.  Ideally, this is specified using a positive value.</param>
        protected void SellNextBarAtOpenOfNextBarLimitFromEntry(string tradeName, double relativePrice, int tradeSize)
        {
            sell_at_next_open_limit(tradeName, relativePrice, tradeSize, false, true, false);
        }
        /// <summary>
        /// Submits a limit order to sell on the next bar at the next bars open, using the previous bar's close as a reference price.  The open position must be entered by the entry trade order having the name specified in the tradeName argument.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="relativePrice">The price offset to be added or subtracted from the reference price (the previous bar's close).</param>
        /// <param name="tradeSize">The number of units to liquidate.  Ideally, this is specified using a positive value.</param>
        protected void SellNextBarAtOpenOfNextBarLimitFromEntryTotal(string tradeName, double relativePrice, int tradeSize)
        {
            sell_at_next_open_limit(tradeName, relativePrice, tradeSize, true, true, false);
        }
        /// <summary>
        /// Submits a limit order to sell on the next bar with no trade name specified.
        /// </summary>
        /// <param name="relativePrice">The price offset to be added or subtracted from the reference price (the previous bar's close).</param>
        /// <param name="tradeSize">The number of units to liquidate.  Ideally, this is specified using a positive value.</param>
        protected void SellNextBarAtOpenOfNextBarLimit(double relativePrice, int tradeSize)
        {
            SellNextBarAtOpenOfNextBarLimit(null, relativePrice, tradeSize);
        }
        /// <summary>
        /// Submits a limit order to sell on the next bar with no trade name specified.
        /// </summary>
        /// <param name="relativePrice">The price offset to be added or subtracted from the reference price (the previous bar's close).</param>
        /// <param name="tradeSize">The number of units to liquidate.  Ideally, this is specified using a positive value.</param>
        protected void SellNextBarAtOpenOfNextBarLimitTotal(double relativePrice, int tradeSize)
        {
            SellNextBarAtOpenOfNextBarLimitTotal(null, relativePrice, tradeSize);
        }
        /// <summary>
        /// Submits a limit order to sell on the next bar using the total quantity of the position.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="relativePrice">The price offset to be added or subtracted from the reference price (the previous bar's close).</param>
        protected void SellNextBarAtOpenOfNextBarLimit(string tradeName, double relativePrice)
        {
            // Default-size form, marked total.
            sell_at_next_open_limit(tradeName, relativePrice, -1, true, false, true);
        }
        /// <summary>
        /// Submits a limit order to sell on the next bar with no trade name specified, and using a trade size equal to the quantity of the entire position.
        /// </summary>
        /// <param name="relativePrice">The price offset to be added or subtracted from the reference price (the previous bar's close).</param>
        protected void SellNextBarAtOpenOfNextBarLimit(double relativePrice)
        {
            SellNextBarAtOpenOfNextBarLimit(null, relativePrice);
        }

        #endregion

        #region SellNextBarAtOpenOfNextBarStop

        /// <summary>
        /// The relative offset is not range-checked; only the live-bar and size guards apply.
        /// </summary>
        private void sell_at_next_open_stop(string tradeName, double relativePrice, int tradeSize, bool tradeSizeIsTotal, bool sellFromSpecifiedEntry, bool defaultTradeSize)
        {
            if (!Context.Bars.LastBarIsRealTime)
            {
                if (tradeSize > 0 || defaultTradeSize)
                {
                    TradeOrder order = new SellNextBarAtOpenOfNextBarStopOrder(this, Context.Bars[0], tradeName, relativePrice, tradeSize, tradeSizeIsTotal, sellFromSpecifiedEntry);
                    order.UseDefaultTradeSize = defaultTradeSize;
                    Context.UnfilledTradeOrders.Add(order);
                }
            }
        }

        /// <summary>
        /// Submits a stop order to sell on the next bar.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="relativePrice">The price offset to be added or subtracted from the reference price (the previous bar's close).</param>
        /// <param name="tradeSize">The number of units to liquidate.  Ideally, this is specified using a positive value.</param>
        protected void SellNextBarAtOpenOfNextBarStop(string tradeName, double relativePrice, int tradeSize)
        {
            sell_at_next_open_stop(tradeName, relativePrice, tradeSize, false, false, false);
        }
        /// <summary>
        /// Submits a stop order to sell on the next bar.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="relativePrice">The price offset to be added or subtracted from the reference price (the previous bar's close).</param>
        /// <param name="tradeSize">The number of units to liquidate.  Ideally, this is specified using a positive value.</param>
        protected void SellNextBarAtOpenOfNextBarStopTotal(string tradeName, double relativePrice, int tradeSize)
        {
            sell_at_next_open_stop(tradeName, relativePrice, tradeSize, true, false, false);
        }
        /// <summary>
        /// Submits a stop order to sell on the next bar.  The open position must be entered by the entry trade order having the name specified in the tradeName argument.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="relativePrice">The price offset to be added or subtracted from the reference price (the previous bar's close).</param>
        /// <param name="tradeSize">The number of units to liquidate.  Ideally, this is specified using a positive value.</param>
        protected void SellNextBarAtOpenOfNextBarStopFromEntry(string tradeName, double relativePrice, int tradeSize)
        {
            sell_at_next_open_stop(tradeName, relativePrice, tradeSize, false, true, false);
        }
        /// <summary>
        /// Submits a stop order to sell on the next bar.  The open position must be entered by the entry trade order having the name specified in the tradeName argument.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="relativePrice">The price offset to be added or subtracted from the reference price (the previous bar's close).</param>
        /// <param name="tradeSize">The number of units to liquidate.  Ideally, this is specified using a positive value.</param>
        protected void SellNextBarAtOpenOfNextBarStopFromEntryTotal(string tradeName, double relativePrice, int tradeSize)
        {
            sell_at_next_open_stop(tradeName, relativePrice, tradeSize, true, true, false);
        }
        /// <summary>
        /// Submits a stop order to sell on the next bar with no trade name specified.
        /// </summary>
        /// <param name="relativePrice">The price offset to be added or subtracted from the reference price (the previous bar's close).</param>
        /// <param name="tradeSize">The number of units to liquidate.  Ideally, this is specified using a positive value.</param>
        protected void SellNextBarAtOpenOfNextBarStop(double relativePrice, int tradeSize)
        {
            SellNextBarAtOpenOfNextBarStop(null, relativePrice, tradeSize);
        }
        /// <summary>
        /// Submits a stop order to sell on the next bar with no trade name specified.
        /// </summary>
        /// <param name="relativePrice">The price offset to be added or subtracted from the reference price (the previous bar's close).</param>
        /// <param name="tradeSize">The number of units to liquidate.  Ideally, this is specified using a positive value.</param>
        protected void SellNextBarAtOpenOfNextBarStopTotal(double relativePrice, int tradeSize)
        {
            SellNextBarAtOpenOfNextBarStopTotal(null, relativePrice, tradeSize);
        }
        /// <summary>
        /// Submits a stop order to sell on the next bar using the total quantity of the position.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="relativePrice">The price offset to be added or subtracted from the reference price (the previous bar's close).</param>
        protected void SellNextBarAtOpenOfNextBarStop(string tradeName, double relativePrice)
        {
            // Default-size form, marked total.
            sell_at_next_open_stop(tradeName, relativePrice, -1, true, false, true);
        }
        /// <summary>
        /// Submits a stop order to sell on the next bar with no trade name specified, and using a trade size equal to the quantity of the entire position.
        /// </summary>
        /// <param name="relativePrice">The price offset to be added or subtracted from the reference price (the previous bar's close).</param>
        protected void SellNextBarAtOpenOfNextBarStop(double relativePrice)
        {
            SellNextBarAtOpenOfNextBarStop(null, relativePrice);
        }

        #endregion

        #endregion

        #region Short Entries

        #region SellShortThisBarOnClose

        /// <summary>
        /// Short entries use the same live-bar and positive-size guards as the long entries.
        /// </summary>
        private void short_on_close(string tradeName, int tradeSize, bool defaultTradeSize)
        {
            if (!Context.Bars.LastBarIsRealTime)
            {
                if (tradeSize > 0 || defaultTradeSize)
                {
                    OpeningOrder order = new SellShortThisBarOnCloseOrder(this, Context.Bars[0], tradeName, tradeSize);
                    order.UseDefaultTradeSize = defaultTradeSize;
                    Context.UnfilledTradeOrders.Add(order);
                }
            }
        }

        /// <summary>
        /// Places a position to sell a security, short, on the current bar's close.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="tradeSize">The number of units to trade.</param>
        protected void SellShortThisBarOnClose(string tradeName, int tradeSize)
        {
            short_on_close(tradeName, tradeSize, false);
        }
        /// <summary>
        /// Places a position to sell a security, short, on the current bar's close.
        /// </summary>
        /// <param name="tradeSize">The number of units to trade.</param>
        protected void SellShortThisBarOnClose(int tradeSize)
        {
            SellShortThisBarOnClose(null, tradeSize);
        }
        /// <summary>
        /// Places a position to sell a security, short, on the current bar's close.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        protected void SellShortThisBarOnClose(string tradeName)
        {
            short_on_close(tradeName, -1, true);
        }
        /// <summary>
        /// Places a position to sell a security, short, on the current bar's close.
        /// </summary>
        protected void SellShortThisBarOnClose()
        {
            SellShortThisBarOnClose(null);
        }

        #endregion

        #region SellShortNextBarAtOpen

        /// <summary>
        /// Same guards; the order is held as a TradeOrder here, and UseDefaultTradeSize is set
        /// through that type.
        /// </summary>
        private void short_at_open(string tradeName, int tradeSize, bool defaultTradeSize)
        {
            if (!Context.Bars.LastBarIsRealTime)
            {
                if (tradeSize > 0 || defaultTradeSize)
                {
                    TradeOrder order = new SellShortNextBarAtOpenOrder(this, Context.Bars[0], tradeName, tradeSize);
                    order.UseDefaultTradeSize = defaultTradeSize;
                    Context.UnfilledTradeOrders.Add(order);
                }
            }
        }

        /// <summary>
        /// Places a short selling position on the next bar.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="tradeSize">The number of units to trade.</param>
        protected void SellShortNextBarAtOpen(string tradeName, int tradeSize)
        {
            short_at_open(tradeName, tradeSize, false);
        }
        /// <summary>
        /// Places a short selling position on the next bar.
        /// </summary>
        /// <param name="tradeSize">The number of units to trade.</param>
        protected void SellShortNextBarAtOpen(int tradeSize)
        {
            SellShortNextBarAtOpen(null, tradeSize);
        }
        /// <summary>
        /// Places a short selling position on the next bar.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        protected void SellShortNextBarAtOpen(string tradeName)
        {
            short_at_open(tradeName, -1, true);
        }
        /// <summary>
        /// Places a short selling position on the next bar.
        /// </summary>
        protected void SellShortNextBarAtOpen()
        {
            SellShortNextBarAtOpen(null);
        }

        #endregion

        #region SellShortNextBarAtMarket

        /// <summary>
        /// Same guards as short_on_close, creating a next-bar market short.
        /// </summary>
        private void short_at_market(string tradeName, int tradeSize, bool defaultTradeSize)
        {
            if (!Context.Bars.LastBarIsRealTime)
            {
                if (tradeSize > 0 || defaultTradeSize)
                {
                    OpeningOrder order = new SellShortNextBarAtMarketOrder(this, Context.Bars[0], tradeName, tradeSize);
                    order.UseDefaultTradeSize = defaultTradeSize;
                    Context.UnfilledTradeOrders.Add(order);
                }
            }
        }

        /// <summary>
        /// Places a short selling position on the next bar.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="tradeSize">The number of units to trade.</param>
        protected void SellShortNextBarAtMarket(string tradeName, int tradeSize)
        {
            short_at_market(tradeName, tradeSize, false);
        }
        /// <summary>
        /// Places a short selling position on the next bar.
        /// </summary>
        /// <param name="tradeSize">The number of units to trade.</param>
        protected void SellShortNextBarAtMarket(int tradeSize)
        {
            SellShortNextBarAtMarket(null, tradeSize);
        }
        /// <summary>
        /// Places a short selling position on the next bar.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        protected void SellShortNextBarAtMarket(string tradeName)
        {
            short_at_market(tradeName, -1, true);
        }
        /// <summary>
        /// Places a short selling position on the next bar.
        /// </summary>
        protected void SellShortNextBarAtMarket()
        {
            SellShortNextBarAtMarket(null);
        }

        #endregion

        #region SellShortNextBarAtLimit

        /// <summary>
        /// Only the live-bar and size guards are applied here; the limit price goes to the order as
        /// given.
        /// </summary>
        private void short_at_limit(string tradeName, double limitPrice, int tradeSize, bool defaultTradeSize)
        {
            if (!Context.Bars.LastBarIsRealTime)
            {
                if (tradeSize > 0 || defaultTradeSize)
                {
                    OpeningOrder order = new SellShortNextBarAtLimitOrder(this, Context.Bars[0], tradeName, limitPrice, tradeSize);
                    order.UseDefaultTradeSize = defaultTradeSize;
                    Context.UnfilledTradeOrders.Add(order);
                }
            }
        }

        /// <summary>
        /// Places a short selling position on the next bar.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param><param name="limitPrice">The price at which an entry should be attempted. Trades will not execute above this limit.</param><param name="tradeSize">The number of units to trade.</param>
        protected void SellShortNextBarAtLimit(string tradeName, double limitPrice, int tradeSize)
        {
            short_at_limit(tradeName, limitPrice, tradeSize, false);
        }
        /// <summary>
        /// Places a short selling position on the next bar.
        /// </summary>
        /// <param name="limitPrice">The price at which an entry should be attempted. Trades will not execute above this limit.</param><param name="tradeSize">The number of units to trade.</param>
        protected void SellShortNextBarAtLimit(double limitPrice, int tradeSize)
        {
            SellShortNextBarAtLimit(null, limitPrice, tradeSize);
        }
        /// <summary>
        /// Places a short selling position on the next bar.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param><param name="limitPrice">The price at which an entry should be attempted. Trades will not execute above this limit.</param>
        protected void SellShortNextBarAtLimit(string tradeName, double limitPrice)
        {
            short_at_limit(tradeName, limitPrice, -1, true);
        }
        /// <summary>
        /// Places a short selling position on the next bar.
        /// </summary>
        /// <param name="limitPrice">The price at which an entry should be attempted. Trades will not execute above this limit.</param>
        protected void SellShortNextBarAtLimit(double limitPrice)
        {
            SellShortNextBarAtLimit(null, limitPrice);
        }

        #endregion

        #region SellShortNextBarAtStop

        /// <summary>
        /// Only the live-bar and size guards are applied here; the stop price goes to the order as
        /// given.
        /// </summary>
        private void short_at_stop(string tradeName, double stopPrice, int tradeSize, bool defaultTradeSize)
        {
            if (!Context.Bars.LastBarIsRealTime)
            {
                if (tradeSize > 0 || defaultTradeSize)
                {
                    OpeningOrder order = new SellShortNextBarAtStopOrder(this, Context.Bars[0], tradeName, stopPrice, tradeSize);
                    order.UseDefaultTradeSize = defaultTradeSize;
                    Context.UnfilledTradeOrders.Add(order);
                }
            }
        }

        /// <summary>
        /// Places a short selling position on the next bar.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param><param name="stopPrice">The price at which an entry should be attempted. Trades will not execute above this limit.</param><param name="tradeSize">The number of units to trade.</param>
        protected void SellShortNextBarAtStop(string tradeName, double stopPrice, int tradeSize)
        {
            short_at_stop(tradeName, stopPrice, tradeSize, false);
        }
        /// <summary>
        /// Places a short selling position on the next bar.
        /// </summary>
        /// <param name="stopPrice">The price at which an entry should be attempted. Trades will not execute above this limit.</param><param name="tradeSize">The number of units to trade.</param>
        protected void SellShortNextBarAtStop(double stopPrice, int tradeSize)
        {
            SellShortNextBarAtStop(null, stopPrice, tradeSize);
        }
        /// <summary>
        /// Places a short selling position on the next bar.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param><param name="stopPrice">The price at which an entry should be attempted. Trades will not execute above this limit.</param>
        protected void SellShortNextBarAtStop(string tradeName, double stopPrice)
        {
            short_at_stop(tradeName, stopPrice, -1, true);
        }
        /// <summary>
        /// Places a short selling position on the next bar.
        /// </summary>
        /// <param name="stopPrice">The price at which an entry should be attempted. Trades will not execute above this limit.</param>
        protected void SellShortNextBarAtStop(double stopPrice)
        {
            SellShortNextBarAtStop(null, stopPrice);
        }

        #endregion

        #region SellShortNextBarAtOpenOfNextBarLimit

        /// <summary>
        /// The relative offset goes to the order as given.
        /// </summary>
        private void short_at_next_open_limit(string tradeName, double relativePrice, int tradeSize, bool defaultTradeSize)
        {
            if (!Context.Bars.LastBarIsRealTime)
            {
                if (tradeSize > 0 || defaultTradeSize)
                {
                    TradeOrder order = new SellShortNextBarAtOpenOfNextBarLimitOrder(this, Context.Bars[0], tradeName, relativePrice, tradeSize);
                    order.UseDefaultTradeSize = defaultTradeSize;
                    Context.UnfilledTradeOrders.Add(order);
                }
            }
        }

        /// <summary>
        /// Submits a short sell limit order on the next bar at the next bars open, using the previous bar's close as a reference price.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="relativePrice">The price offset to be added or subtracted from the reference price (the previous bar's close).</param>
        /// <param name="tradeSize">The number of units to trade.</param>
        protected void SellShortNextBarAtOpenOfNextBarLimit(string tradeName, double relativePrice, int tradeSize)
        {
            short_at_next_open_limit(tradeName, relativePrice, tradeSize, false);
        }
        /// <summary>
        /// Submits a short sell limit order on the next bar at the next bars open, using the previous bar's close as a reference price.
        /// </summary>
        /// <param name="relativePrice">The price offset to be added or subtracted from the reference price (the previous bar's close).</param>
        /// <param name="tradeSize">The number of units to trade.</param>
        protected void SellShortNextBarAtOpenOfNextBarLimit(double relativePrice, int tradeSize)
        {
            SellShortNextBarAtOpenOfNextBarLimit(null, relativePrice, tradeSize);
        }
        /// <summary>
        /// Submits a short sell limit order on the next bar at the next bars open, using the previous bar's close as a reference price.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="relativePrice">The price offset to be added or subtracted from the reference price (the previous bar's close).</param>
        protected void SellShortNextBarAtOpenOfNextBarLimit(string tradeName, double relativePrice)
        {
            short_at_next_open_limit(tradeName, relativePrice, -1, true);
        }
        /// <summary>
        /// Submits a short sell limit order on the next bar at the next bars open, using the previous bar's close as a reference price.
        /// </summary>
        /// <param name="relativePrice">The price offset to be added or subtracted from the reference price (the previous bar's close).</param>
        protected void SellShortNextBarAtOpenOfNextBarLimit(double relativePrice)
        {
            SellShortNextBarAtOpenOfNextBarLimit(null, relativePrice);
        }

        #endregion

        #region SellShortNextBarAtOpenOfNextBarStop

        /// <summary>
        /// The relative offset goes to the order as given.
        /// </summary>
        private void short_at_next_open_stop(string tradeName, double relativePrice, int tradeSize, bool defaultTradeSize)
        {
            if (!Context.Bars.LastBarIsRealTime)
            {
                if (tradeSize > 0 || defaultTradeSize)
                {
                    TradeOrder order = new SellShortNextBarAtOpenOfNextBarStopOrder(this, Context.Bars[0], tradeName, relativePrice, tradeSize);
                    order.UseDefaultTradeSize = defaultTradeSize;
                    Context.UnfilledTradeOrders.Add(order);
                }
            }
        }

        /// <summary>
        /// Submits a short sell stop order on the next bar at the next bars open, using the previous bar's close as a reference price.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="relativePrice">The price offset to be added or subtracted from the reference price (the previous bar's close).</param>
        /// <param name="tradeSize">The number of units to trade.</param>
        protected void SellShortNextBarAtOpenOfNextBarStop(string tradeName, double relativePrice, int tradeSize)
        {
            short_at_next_open_stop(tradeName, relativePrice, tradeSize, false);
        }
        /// <summary>
        /// Submits a short sell stop order on the next bar at the next bars open, using the previous bar's close as a reference price.
        /// </summary>
        /// <param name="relativePrice">The price offset to be added or subtracted from the reference price (the previous bar's close).</param>
        /// <param name="tradeSize">The number of units to trade.</param>
        protected void SellShortNextBarAtOpenOfNextBarStop(double relativePrice, int tradeSize)
        {
            SellShortNextBarAtOpenOfNextBarStop(null, relativePrice, tradeSize);
        }
        /// <summary>
        /// Submits a short sell stop order on the next bar at the next bars open, using the previous bar's close as a reference price.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="relativePrice">The price offset to be added or subtracted from the reference price (the previous bar's close).</param>
        protected void SellShortNextBarAtOpenOfNextBarStop(string tradeName, double relativePrice)
        {
            short_at_next_open_stop(tradeName, relativePrice, -1, true);
        }
        /// <summary>
        /// Submits a short sell stop order on the next bar at the next bars open, using the previous bar's close as a reference price.
        /// </summary>
        /// <param name="relativePrice">The price offset to be added or subtracted from the reference price (the previous bar's close).</param>
        protected void SellShortNextBarAtOpenOfNextBarStop(double relativePrice)
        {
            SellShortNextBarAtOpenOfNextBarStop(null, relativePrice);
        }

        #endregion

        #endregion

        #region Short Exits

        #region BuyToCoverThisBarOnClose

        /// <summary>
        /// Cover helpers mirror the sell exits. coverSpecifiedEntry ties the cover to the short
        /// entry named in tradeName, and tradeSizeIsTotal marks the size as a total.
        /// </summary>
        private void cover_on_close(string tradeName, int tradeSize, bool tradeSizeIsTotal, bool coverSpecifiedEntry, bool defaultTradeSize)
        {
            if (!Context.Bars.LastBarIsRealTime)
            {
                if (tradeSize > 0 || defaultTradeSize)
                {
                    TradeOrder order = new BuyToCoverThisBarOnCloseOrder(this, Context.Bars[0], tradeName, tradeSize, tradeSizeIsTotal, coverSpecifiedEntry);
                    order.UseDefaultTradeSize = defaultTradeSize;
                    Context.UnfilledTradeOrders.Add(order);
                }
            }
        }

        /// <summary>
        /// Places a buy to cover order on the current bar close.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="tradeSize">The number of units to trade.</param>
        protected void BuyToCoverThisBarOnClose(string tradeName, int tradeSize)
        {
            cover_on_close(tradeName, tradeSize, false, false, false);
        }
        /// <summary>
        /// Places a buy to cover order on the current bar close.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="tradeSize">The number of units to trade.</param>
        protected void BuyToCoverThisBarOnCloseTotal(string tradeName, int tradeSize)
        {
            cover_on_close(tradeName, tradeSize, true, false, false);
        }
        /// <summary>
        /// Places a buy to cover order on the current bar close.  The short position must be entered by the entry trade order having the name specified in the tradeName argument.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="tradeSize">The number of units to trade.</param>
        protected void BuyToCoverThisBarOnCloseFromEntry(string tradeName, int tradeSize)
        {
            cover_on_close(tradeName, tradeSize, false, true, false);
        }
        /// <summary>
        /// Places a buy to cover order on the current bar close.  The short position must be entered by the entry trade order having the name specified in the tradeName argument.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="tradeSize">The number of units to trade.</param>
        protected void BuyToCoverThisBarOnCloseFromEntryTotal(string tradeName, int tradeSize)
        {
            cover_on_close(tradeName, tradeSize, true, true, false);
        }
        /// <summary>
        /// Places a buy to cover order on the current bar close, using no trade name.
        /// </summary>
        /// <param name="tradeSize">The number of units to trade.</param>
        protected void BuyToCoverThisBarOnClose(int tradeSize)
        {
            BuyToCoverThisBarOnClose(null, tradeSize);
        }
        /// <summary>
        /// Places a buy to cover order on the current bar close, using no trade name.
        /// </summary>
        /// <param name="tradeSize">The number of units to trade.</param>
        protected void BuyToCoverThisBarOnCloseTotal(int tradeSize)
        {
            BuyToCoverThisBarOnCloseTotal(null, tradeSize);
        }
        /// <summary>
        /// Places a buy to cover order on the current bar close.  The entire position must be exited.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        protected void BuyToCoverThisBarOnClose(string tradeName)
        {
            // Default-size cover with the sentinel -1; the size-total switch passed here is true.
            cover_on_close(tradeName, -1, true, false, true);
        }
        /// <summary>
        /// Places a buy to cover order on the current bar close, using no trade name and sizing the trade equal the the entire open position.  The entire position must be exited.
        /// </summary>
        protected void BuyToCoverThisBarOnClose()
        {
            BuyToCoverThisBarOnClose(null);
        }

        #endregion

        #region BuyToCoverNextBarAtOpen

        /// <summary>
        /// Same guards as cover_on_close, creating an order for the next bar's open.
        /// </summary>
        private void cover_at_open(string tradeName, int tradeSize, bool tradeSizeIsTotal, bool coverSpecifiedEntry, bool defaultTradeSize)
        {
            if (!Context.Bars.LastBarIsRealTime)
            {
                if (tradeSize > 0 || defaultTradeSize)
                {
                    TradeOrder order = new BuyToCoverNextBarAtOpenOrder(this, Context.Bars[0], tradeName, tradeSize, tradeSizeIsTotal, coverSpecifiedEntry);
                    order.UseDefaultTradeSize = defaultTradeSize;
                    Context.UnfilledTradeOrders.Add(order);
                }
            }
        }

        /// <summary>
        /// Places a buy to cover order on the next bar.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="tradeSize">The number of units to trade.</param>
        protected void BuyToCoverNextBarAtOpen(string tradeName, int tradeSize)
        {
            cover_at_open(tradeName, tradeSize, false, false, false);
        }
        /// <summary>
        /// Places a buy to cover order on the next bar.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="tradeSize">The number of units to trade.</param>
        protected void BuyToCoverNextBarAtOpenTotal(string tradeName, int tradeSize)
        {
            cover_at_open(tradeName, tradeSize, true, false, false);
        }
        /// <summary>
        /// Places a buy to cover order on the next bar.  The short position must be entered by the entry trade order having the name specified in the tradeName argument.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="tradeSize">The number of units to trade.</param>
        protected void BuyToCoverNextBarAtOpenFromEntry(string tradeName, int tradeSize)
        {
            cover_at_open(tradeName, tradeSize, false, true, false);
        }
        /// <summary>
        /// Places a buy to cover order on the next bar.  The short position must be entered by the entry trade order having the name specified in the tradeName argument.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="tradeSize">The number of units to trade.</param>
        protected void BuyToCoverNextBarAtOpenFromEntryTotal(string tradeName, int tradeSize)
        {
            cover_at_open(tradeName, tradeSize, true, true, false);
        }
        /// <summary>
        /// Places a buy to cover order on the next bar, using no trade name.
        /// </summary>
        /// <param name="tradeSize">The number of units to trade.</param>
        protected void BuyToCoverNextBarAtOpen(int tradeSize)
        {
            BuyToCoverNextBarAtOpen(null, tradeSize);
        }
        /// <summary>
        /// Places a buy to cover order on the next bar, using no trade name.
        /// </summary>
        /// <param name="tradeSize">The number of units to trade.</param>
        protected void BuyToCoverNextBarAtOpenTotal(int tradeSize)
        {
            BuyToCoverNextBarAtOpenTotal(null, tradeSize);
        }
        /// <summary>
        /// Places a buy to cover order on the next bar.  The entire position must be exited.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        protected void BuyToCoverNextBarAtOpen(string tradeName)
        {
            // Default-size cover, marked total.
            cover_at_open(tradeName, -1, true, false, true);
        }
        /// <summary>
        /// Places a buy to cover order on the next bar, using no trade name and sizing the trade equal the the entire open position.  The entire position must be exited.
        /// </summary>
        protected void BuyToCoverNextBarAtOpen()
        {
            BuyToCoverNextBarAtOpen(null);
        }

        #endregion

        #region BuyToCoverNextBarAtMarket

        /// <summary>
        /// Same guards as cover_on_close, creating a next-bar market cover.
        /// </summary>
        private void cover_at_market(string tradeName, int tradeSize, bool tradeSizeIsTotal, bool coverSpecifiedEntry, bool defaultTradeSize)
        {
            if (!Context.Bars.LastBarIsRealTime)
            {
                if (tradeSize > 0 || defaultTradeSize)
                {
                    TradeOrder order = new BuyToCoverNextBarAtMarketOrder(this, Context.Bars[0], tradeName, tradeSize, tradeSizeIsTotal, coverSpecifiedEntry);
                    order.UseDefaultTradeSize = defaultTradeSize;
                    Context.UnfilledTradeOrders.Add(order);
                }
            }
        }

        /// <summary>
        /// Initiates a buy to cover order on the next bar.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="tradeSize">The number of units to trade.</param>
        protected void BuyToCoverNextBarAtMarket(string tradeName, int tradeSize)
        {
            cover_at_market(tradeName, tradeSize, false, false, false);
        }
        /// <summary>
        /// Initiates a buy to cover order on the next bar.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="tradeSize">The number of units to trade.</param>
        protected void BuyToCoverNextBarAtMarketTotal(string tradeName, int tradeSize)
        {
            cover_at_market(tradeName, tradeSize, true, false, false);
        }
        /// <summary>
        /// Initiates a buy to cover order on the next bar.  The short position must be entered by the entry trade order having the name specified in the tradeName argument.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="tradeSize">The number of units to trade.</param>
        protected void BuyToCoverNextBarAtMarketFromEntry(string tradeName, int tradeSize)
        {
            cover_at_market(tradeName, tradeSize, false, true, false);
        }
        /// <summary>
        /// Initiates a buy to cover order on the next bar.  The short position must be entered by the entry trade order having the name specified in the tradeName argument.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="tradeSize">The number of units to trade.</param>
        protected void BuyToCoverNextBarAtMarketFromEntryTotal(string tradeName, int tradeSize)
        {
            cover_at_market(tradeName, tradeSize, true, true, false);
        }
        /// <summary>
        /// Initiates a buy to cover order on the next bar, using no trade name.
        /// </summary>
        /// <param name="tradeSize">The number of units to trade.</param>
        protected void BuyToCoverNextBarAtMarket(int tradeSize)
        {
            BuyToCoverNextBarAtMarket(null, tradeSize);
        }
        /// <summary>
        /// Initiates a buy to cover order on the next bar, using no trade name.
        /// </summary>
        /// <param name="tradeSize">The number of units to trade.</param>
        protected void BuyToCoverNextBarAtMarketTotal(int tradeSize)
        {
            BuyToCoverNextBarAtMarketTotal(null, tradeSize);
        }
        /// <summary>
        /// Initiates a buy to cover order on the next bar.  The entire position must be exited.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        protected void BuyToCoverNextBarAtMarket(string tradeName)
        {
            // Default-size cover, marked total.
            cover_at_market(tradeName, -1, true, false, true);
        }
        /// <summary>
        /// Initiates a buy to cover order on the next bar, using no trade name and sizing the trade equal the the entire open position.  The entire position must be exited.
        /// </summary>
        protected void BuyToCoverNextBarAtMarket()
        {
            BuyToCoverNextBarAtMarket(null);
        }

        #endregion

        #region BuyToCoverNextBarAtLimit

        /// <summary>
        /// A limit price of zero or less makes this a no-op, checked before the size.
        /// </summary>
        private void cover_at_limit(string tradeName, double limitPrice, int tradeSize, bool tradeSizeIsTotal, bool coverSpecifiedEntry, bool defaultTradeSize)
        {
            if (!Context.Bars.LastBarIsRealTime)
            {
                if (limitPrice > 0)
                {
                    if (tradeSize > 0 || defaultTradeSize)
                    {
                        TradeOrder order = new BuyToCoverNextBarAtLimitOrder(this, Context.Bars[0], tradeName, limitPrice, tradeSize, tradeSizeIsTotal, coverSpecifiedEntry);
                        order.UseDefaultTradeSize = defaultTradeSize;
                        Context.UnfilledTradeOrders.Add(order);
                    }
                }
            }
        }

        /// <summary>
        /// Places a buy to cover limit order on the next bar.  The limit price is specified as the maximum allowable order fill price (execution price).
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="limitPrice">The maximum allowable price for the covering buy order.</param>
        /// <param name="tradeSize">The number of units to trade.</param>
        protected void BuyToCoverNextBarAtLimit(string tradeName, double limitPrice, int tradeSize)
        {
            cover_at_limit(tradeName, limitPrice, tradeSize, false, false, false);
        }
        /// <summary>
        /// Places a buy to cover limit order on the next bar.  The limit price is specified as the maximum allowable order fill price (execution price).
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="limitPrice">The maximum allowable price for the covering buy order.</param>
        /// <param name="tradeSize">The number of units to trade.</param>
        protected void BuyToCoverNextBarAtLimitTotal(string tradeName, double limitPrice, int tradeSize)
        {
            cover_at_limit(tradeName, limitPrice, tradeSize, true, false, false);
        }
        /// <summary>
        /// Places a buy to cover limit order on the next bar.  The open position must be entered by the entry trade order having the name specified in the tradeName argument.  The limit price is specified as the maximum allowable order fill price (execution price).
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="limitPrice">The maximum allowable price for the covering buy order.</param>
        /// <param name="tradeSize">The number of units to trade.</param>
        protected void BuyToCoverNextBarAtLimitFromEntry(string tradeName, double limitPrice, int tradeSize)
        {
            cover_at_limit(tradeName, limitPrice, tradeSize, false, true, false);
        }
        /// <summary>
        /// Places a buy to cover limit order on the next bar.  The open position must be entered by the entry trade order having the name specified in the tradeName argument.  The limit price is specified as the maximum allowable order fill price (execution price).
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="limitPrice">The maximum allowable price for the covering buy order.</param>
        /// <param name="tradeSize">The number of units to trade.</param>
        protected void BuyToCoverNextBarAtLimitFromEntryTotal(string tradeName, double limitPrice, int tradeSize)
        {
            cover_at_limit(tradeName, limitPrice, tradeSize, true, true, false);
        }
        /// <summary>
        /// Places a buy to cover limit order on the next bar.  The order will not execute above the expressed limit price.
        /// </summary>
        /// <param name="limitPrice">The maximum allowable price for the covering buy order.</param>
        /// <param name="tradeSize">The number of units to trade.</param>
        protected void BuyToCoverNextBarAtLimit(double limitPrice, int tradeSize)
        {
            BuyToCoverNextBarAtLimit(null, limitPrice, tradeSize);
        }
        /// <summary>
        /// Places a buy to cover limit order on the next bar.  The order will not execute above the expressed limit price.
        /// </summary>
        /// <param name="limitPrice">The maximum allowable price for the covering buy order.</param>
        /// <param name="tradeSize">The number of units to trade.</param>
        protected void BuyToCoverNextBarAtLimitTotal(double limitPrice, int tradeSize)
        {
            BuyToCoverNextBarAtLimitTotal(null, limitPrice, tradeSize);
        }
        /// <summary>
        /// Places a buy to cover limit order on the next bar.  The limit price is specified as the maximum allowable order fill price (execution price), and the entire position must be exited.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="limitPrice">The maximum allowable price for the covering buy order.</param>
        protected void BuyToCoverNextBarAtLimit(string tradeName, double limitPrice)
        {
            // Whole-position form: default size, marked total.
            cover_at_limit(tradeName, limitPrice, -1, true, false, true);
        }
        /// <summary>
        /// Places a buy to cover limit order on the next bar.  The order will not execute above the expressed limit price.  The entire position must be exited.
        /// </summary>
        /// <param name="limitPrice">The maximum allowable price for the covering buy order.</param>
        protected void BuyToCoverNextBarAtLimit(double limitPrice)
        {
            BuyToCoverNextBarAtLimit(null, limitPrice);
        }

        #endregion

        #region BuyToCoverNextBarAtStop

        /// <summary>
        /// A stop price of zero or less drops the request.
        /// </summary>
        private void cover_at_stop(string tradeName, double stopPrice, int tradeSize, bool tradeSizeIsTotal, bool coverSpecifiedEntry, bool defaultTradeSize)
        {
            if (!Context.Bars.LastBarIsRealTime)
            {
                if (stopPrice > 0)
                {
                    if (tradeSize > 0 || defaultTradeSize)
                    {
                        TradeOrder order = new BuyToCoverNextBarAtStopOrder(this, Context.Bars[0], tradeName, stopPrice, tradeSize, tradeSizeIsTotal, coverSpecifiedEntry);
                        order.UseDefaultTradeSize = defaultTradeSize;
                        Context.UnfilledTradeOrders.Add(order);
                    }
                }
            }
        }

        /// <summary>
        /// Places a buy to cover stop order on the next bar.  The stop price is specified as the price for entry (execution price).
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="stopPrice">The price at which execution should occur.</param>
        /// <param name="tradeSize">The number of units to trade.</param>
        protected void BuyToCoverNextBarAtStop(string tradeName, double stopPrice, int tradeSize)
        {
            cover_at_stop(tradeName, stopPrice, tradeSize, false, false, false);
        }
        /// <summary>
        /// Places a buy to cover stop order on the next bar.  The stop price is specified as the price for entry (execution price).
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="stopPrice">The price at which execution should occur.</param>
        /// <param name="tradeSize">The number of units to trade.</param>
        protected void BuyToCoverNextBarAtStopTotal(string tradeName, double stopPrice, int tradeSize)
        {
            cover_at_stop(tradeName, stopPrice, tradeSize, true, false, false);
        }
        /// <summary>
        /// Places a buy to cover stop order on the next bar.  The open position must be entered by the entry trade order having the name specified in the tradeName argument.  The stop price is specified as the price for entry (execution price).
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="stopPrice">The price at which execution should occur.</param>
        /// <param name="tradeSize">The number of units to trade.</param>
        protected void BuyToCoverNextBarAtStopFromEntry(string tradeName, double stopPrice, int tradeSize)
        {
            cover_at_stop(tradeName, stopPrice, tradeSize, false, true, false);
        }
        /// <summary>
        /// Places a buy to cover stop order on the next bar.  The open position must be entered by the entry trade order having the name specified in the tradeName argument.  The stop price is specified as the price for entry (execution price).
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="stopPrice">The price at which execution should occur.</param>
        /// <param name="tradeSize">The number of units to trade.</param>
        protected void BuyToCoverNextBarAtStopFromEntryTotal(string tradeName, double stopPrice, int tradeSize)
        {
            cover_at_stop(tradeName, stopPrice, tradeSize, true, true, false);
        }
        /// <summary>
        /// Places a buy to cover stop order on the next bar.  The stop price is specified as the price for entry (execution price).
        /// </summary>
        /// <param name="stopPrice">The price at which execution should occur.</param>
        /// <param name="tradeSize">The number of units to trade.</param>
        protected void BuyToCoverNextBarAtStop(double stopPrice, int tradeSize)
        {
            BuyToCoverNextBarAtStop(null, stopPrice, tradeSize);
        }
        /// <summary>
        /// Places a buy to cover stop order on the next bar.  The stop price is specified as the price for entry (execution price).
        /// </summary>
        /// <param name="stopPrice">The price at which execution should occur.</param>
        /// <param name="tradeSize">The number of units to trade.</param>
        protected void BuyToCoverNextBarAtStopTotal(double stopPrice, int tradeSize)
        {
            BuyToCoverNextBarAtStopTotal(null, stopPrice, tradeSize);
        }
        /// <summary>
        /// Places a buy to cover stop order on the next bar.  The stop price is specified as the price for entry (execution price), and the entire position must be exited.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="stopPrice">The price at which execution should occur.</param>
        protected void BuyToCoverNextBarAtStop(string tradeName, double stopPrice)
        {
            // Whole-position form: default size, marked total.
            cover_at_stop(tradeName, stopPrice, -1, true, false, true);
        }
        /// <summary>
        /// Places a buy to cover stop order on the next bar.  The stop price is specified as the price for entry (execution price), and the entire position must be exited.
        /// </summary>
        /// <param name="stopPrice">The price at which execution should occur.</param>
        protected void BuyToCoverNextBarAtStop(double stopPrice)
        {
            BuyToCoverNextBarAtStop(null, stopPrice);
        }

        #endregion

        #region BuyToCoverNextBarAtOpenOfNextBarLimit

        /// <summary>
        /// The relative offset is not range-checked; only the live-bar and size guards apply.
        /// </summary>
        private void cover_at_next_open_limit(string tradeName, double relativePrice, int tradeSize, bool tradeSizeIsTotal, bool coverSpecifiedEntry, bool defaultTradeSize)
        {
            if (!Context.Bars.LastBarIsRealTime)
            {
                if (tradeSize > 0 || defaultTradeSize)
                {
                    TradeOrder order = new BuyToCoverNextBarAtOpenOfNextBarLimitOrder(this, Context.Bars[0], tradeName, relativePrice, tradeSize, tradeSizeIsTotal, coverSpecifiedEntry);
                    order.UseDefaultTradeSize = defaultTradeSize;
                    Context.UnfilledTradeOrders.Add(order);
                }
            }
        }

        /// <summary>
        /// Submits a limit order on the next bar at the next bars open, using the previous bar's close as a reference price.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="relativePrice">The price added to or subtracted from the previous bar's close, used as a refrerence price for the order.</param>
        /// <param name="tradeSize">The number of units to trade.</param>
        protected void BuyToCoverNextBarAtOpenOfNextBarLimit(string tradeName, double relativePrice, int tradeSize)
        {
            cover_at_next_open_limit(tradeName, relativePrice, tradeSize, false, false, false);
        }
        /// <summary>
        /// Submits a limit order on the next bar at the next bars open, using the previous bar's close as a reference price.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="relativePrice">The price added to or subtracted from the previous bar's close, used as a refrerence price for the order.</param>
        /// <param name="tradeSize">The number of units to trade.</param>
        protected void BuyToCoverNextBarAtOpenOfNextBarLimitTotal(string tradeName, double relativePrice, int tradeSize)
        {
            cover_at_next_open_limit(tradeName, relativePrice, tradeSize, true, false, false);
        }
        /// <summary>
        /// Submits a limit order on the next bar at the next bars open, using the previous bar's close as a reference price.  The open position must be entered by the entry trade order having the name specified in the tradeName argument.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="relativePrice">The price added to or subtracted from the previous bar's close, used as a refrerence price for the order.</param>
        /// <param name="tradeSize">The number of units to trade.</param>
        protected void BuyToCoverNextBarAtOpenOfNextBarLimitFromEntry(string tradeName, double relativePrice, int tradeSize)
        {
            cover_at_next_open_limit(tradeName, relativePrice, tradeSize, false, true, false);
        }
        /// <summary>
        /// Submits a limit order on the next bar at the next bars open, using the previous bar's close as a reference price.  The open position must be entered by the entry trade order having the name specified in the tradeName argument.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="relativePrice">The price added to or subtracted from the previous bar's close, used as a refrerence price for the order.</param>
        /// <param name="tradeSize">The number of units to trade.</param>
        protected void BuyToCoverNextBarAtOpenOfNextBarLimitFromEntryTotal(string tradeName, double relativePrice, int tradeSize)
        {
            cover_at_next_open_limit(tradeName, relativePrice, tradeSize, true, true, false);
        }
        /// <summary>
        /// Submits a limit order on the next bar at the next bars open, using the previous bar's close as a reference price.
        /// </summary>
        /// <param name="relativePrice">The price added to or subtracted from the previous bar's close, used as a refrerence price for the order.</param>
        /// <param name="tradeSize">The number of units to trade.</param>
        protected void BuyToCoverNextBarAtOpenOfNextBarLimit(double relativePrice, int tradeSize)
        {
            BuyToCoverNextBarAtOpenOfNextBarLimit(null, relativePrice, tradeSize);
        }
        /// <summary>
        /// Submits a limit order on the next bar at the next bars open, using the previous bar's close as a reference price.
        /// </summary>
        /// <param name="relativePrice">The price added to or subtracted from the previous bar's close, used as a refrerence price for the order.</param>
        /// <param name="tradeSize">The number of units to trade.</param>
        protected void BuyToCoverNextBarAtOpenOfNextBarLimitTotal(double relativePrice, int tradeSize)
        {
            BuyToCoverNextBarAtOpenOfNextBarLimitTotal(null, relativePrice, tradeSize);
        }
        /// <summary>
        /// Submits a limit order on the next bar at the next bars open, using the previous bar's close as a reference price.  The entire position must be exited.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="relativePrice">The price added to or subtracted from the previous bar's close, used as a refrerence price for the order.</param>
        protected void BuyToCoverNextBarAtOpenOfNextBarLimit(string tradeName, double relativePrice)
        {
            // Default-size form, marked total.
            cover_at_next_open_limit(tradeName, relativePrice, -1, true, false, true);
        }
        /// <summary>
        /// Submits a limit order on the next bar at the next bars open, using the previous bar's close as a reference price.  The entire position must be exited.
        /// </summary>
        /// <param name="relativePrice">The price added to or subtracted from the previous bar's close, used as a refrerence price for the order.</param>
        protected void BuyToCoverNextBarAtOpenOfNextBarLimit(double relativePrice)
        {
            BuyToCoverNextBarAtOpenOfNextBarLimit(null, relativePrice);
        }

        #endregion

        #region BuyToCoverNextBarAtOpenOfNextBarStop

        /// <summary>
        /// The relative offset is not range-checked; only the live-bar and size guards apply.
        /// </summary>
        private void cover_at_next_open_stop(string tradeName, double relativePrice, int tradeSize, bool tradeSizeIsTotal, bool coverSpecifiedEntry, bool defaultTradeSize)
        {
            if (!Context.Bars.LastBarIsRealTime)
            {
                if (tradeSize > 0 || defaultTradeSize)
                {
                    TradeOrder order = new BuyToCoverNextBarAtOpenOfNextBarStopOrder(this, Context.Bars[0], tradeName, relativePrice, tradeSize, tradeSizeIsTotal, coverSpecifiedEntry);
                    order.UseDefaultTradeSize = defaultTradeSize;
                    Context.UnfilledTradeOrders.Add(order);
                }
            }
        }

        /// <summary>
        /// Submits a stop order on the next bar at the next bars open, using the previous bar's close as a reference price.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="relativePrice">The price added to or subtracted from the previous bar's close, used as a refrerence price for the order.</param>
        /// <param name="tradeSize">The number of units to trade.</param>
        protected void BuyToCoverNextBarAtOpenOfNextBarStop(string tradeName, double relativePrice, int tradeSize)
        {
            cover_at_next_open_stop(tradeName, relativePrice, tradeSize, false, false, false);
        }
        /// <summary>
        /// Submits a stop order on the next bar at the next bars open, using the previous bar's close as a reference price.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="relativePrice">The price added to or subtracted from the previous bar's close, used as a refrerence price for the order.</param>
        /// <param name="tradeSize">The number of units to trade.</param>
        protected void BuyToCoverNextBarAtOpenOfNextBarStopTotal(string tradeName, double relativePrice, int tradeSize)
        {
            cover_at_next_open_stop(tradeName, relativePrice, tradeSize, true, false, false);
        }
        /// <summary>
        /// Submits a stop order on the next bar at the next bars open, using the previous bar's close as a reference price.  The open position must be entered by the entry trade order having the name specified in the tradeName argument.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="relativePrice">The price added to or subtracted from the previous bar's close, used as a refrerence price for the order.</param>
        /// <param name="tradeSize">The number of units to trade.</param>
        protected void BuyToCoverNextBarAtOpenOfNextBarStopFromEntry(string tradeName, double relativePrice, int tradeSize)
        {
            cover_at_next_open_stop(tradeName, relativePrice, tradeSize, false, true, false);
        }
        /// <summary>
        /// Submits a stop order on the next bar at the next bars open, using the previous bar's close as a reference price.  The open position must be entered by the entry trade order having the name specified in the tradeName argument.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="relativePrice">The price added to or subtracted from the previous bar's close, used as a refrerence price for the order.</param>
        /// <param name="tradeSize">The number of units to trade.</param>
        protected void BuyToCoverNextBarAtOpenOfNextBarStopFromEntryTotal(string tradeName, double relativePrice, int tradeSize)
        {
            cover_at_next_open_stop(tradeName, relativePrice, tradeSize, true, true, false);
        }
        /// <summary>
        /// Submits a stop order on the next bar at the next bars open, using the previous bar's close as a reference price.
        /// </summary>
        /// <param name="relativePrice">The price added to or subtracted from the previous bar's close, used as a refrerence price for the order.</param>
        /// <param name="tradeSize">The number of units to trade.</param>
        protected void BuyToCoverNextBarAtOpenOfNextBarStop(double relativePrice, int tradeSize)
        {
            BuyToCoverNextBarAtOpenOfNextBarStop(null, relativePrice, tradeSize);
        }
        /// <summary>
        /// Submits a stop order on the next bar at the next bars open, using the previous bar's close as a reference price.
        /// </summary>
        /// <param name="relativePrice">The price added to or subtracted from the previous bar's close, used as a refrerence price for the order.</param>
        /// <param name="tradeSize">The number of units to trade.</param>
        protected void BuyToCoverNextBarAtOpenOfNextBarStopTotal(double relativePrice, int tradeSize)
        {
            BuyToCoverNextBarAtOpenOfNextBarStopTotal(null, relativePrice, tradeSize);
        }
        /// <summary>
        /// Submits a stop order on the next bar at the next bars open, using the previous bar's close as a reference price.  The entire position must be exited.
        /// </summary>
        /// <param name="tradeName">The name of the trade.</param>
        /// <param name="relativePrice">The price added to or subtracted from the previous bar's close, used as a refrerence price for the order.</param>
        protected void BuyToCoverNextBarAtOpenOfNextBarStop(string tradeName, double relativePrice)
        {
            // Default-size form, marked total.
            cover_at_next_open_stop(tradeName, relativePrice, -1, true, false, true);
        }
        /// <summary>
        /// Submits a stop order on the next bar at the next bars open, using the previous bar's close as a reference price.  The entire position must be exited.
        /// </summary>
        /// <param name="relativePrice">The price added to or subtracted from the previous bar's close, used as a refrerence price for the order.</param>
        protected void BuyToCoverNextBarAtOpenOfNextBarStop(double relativePrice)
        {
            BuyToCoverNextBarAtOpenOfNextBarStop(null, relativePrice);
        }

        #endregion

        #endregion

        #endregion
    }
}
