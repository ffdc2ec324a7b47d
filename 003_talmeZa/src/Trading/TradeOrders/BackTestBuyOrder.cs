/*
 * A buy order of type Historical that can execute only on the bar it was placed on and expires as
 * soon as a later bar is seen. When filled, it runs the normal base fill and then replaces the
 * recorded price with the price given at construction.
 */
using System;
using talmeZa.Analysis.Strategies;
using talmeZa.Data;

namespace talmeZa.Trading.TradeOrders
{
    /// <summary>
    /// A BuyOrder that will only be executed during backtesting
    /// </summary>
    public class BackTestBuyOrder
        : BuyOrder
    {
        /// <summary>
        /// The price written over the fill price after the base fill has run.
        /// </summary>
        double _price;
        public BackTestBuyOrder(Strategy strategy, Bar orderBar, double price, int quantity)
            : base(strategy, orderBar, quantity)
        {
            _price = price;
        }

        public BackTestBuyOrder(Strategy strategy, Bar orderBar, string name, double price, int quantity)
            : base(strategy, orderBar, name, quantity)
        {
            _price = price;
        }

        public override TradeOrderType Type
        {
            get
            {
                return TradeOrderType.Historical;
            }
        }

        /// <summary>
        /// Only the bar number matters; the real-time flag, the current price and the time are all
        /// ignored.
        /// </summary>
        protected override bool CanExecute(Bar bar, bool realTimeBar, double currentPrice, DateTime currentUniversalTime)
        {
            if (bar.BarNumber == OrderBar.BarNumber)
                return true;
            return false;
        }

        public override bool IsExpired(Bar bar)
        {
            return (bar.BarNumber > this.OrderBar.BarNumber);
        }

        protected override void FillOrder(Bar tradeBar, DateTime universalTradeTime, double tradePrice, int tradeQuantity)
        {
            // The base fill runs first, so the Price assignment on the next line overrides
            // whatever price the base fill stored.
            base.FillOrder(tradeBar, universalTradeTime, tradePrice, tradeQuantity);
            base.Price = _price; // Fill at recreated intrabar entry.
        }

        /// <summary>
        /// Both overrides return true without any condition.
        /// </summary>
        public override bool IsRealTimeStrategyOrder
        {
            get { return true; }
        }

        public override bool IsUnrestrictedOrder
        {
            get { return true; }
        }
    }
}
