/*
 * A buy limit order whose limit is set from the open of the bar right after the order bar, where
 * alone it can execute.
 */
using System;
using talmeZa.Analysis.Strategies;
using talmeZa.Data;

namespace talmeZa.Trading.TradeOrders
{
    /// <summary>
    /// Buys on the bar right after the order bar at its open plus the relative price or lower.
    /// </summary>
    public class BuyNextBarAtOpenOfNextBarLimitOrder : BuyOrder
    {
        private double _relative_price;

        public BuyNextBarAtOpenOfNextBarLimitOrder(Strategy strategy, Bar orderBar, string name, double relativePrice, int quantity)
            : base(strategy, orderBar, name, quantity)
        {
            _relative_price = relativePrice;
        }

        public override TradeOrderType Type
        {
            get { return TradeOrderType.NextBarAtOpenOfNextBarLimit; }
        }

        protected override bool CanExecute(Bar bar, bool realTimeBar, double currentPrice, DateTime currentUniversalTime)
        {
            // The limit is that bar's open plus the relative price: with an open of 20 and a
            // relative price of -0.5, the limit is 19.5, so 19.4 executes and 19.6 does not.
            return bar.BarNumber == OrderBar.BarNumber + 1 && currentPrice <= bar.Open + _relative_price;
        }

        public override bool IsExpired(Bar bar)
        {
            return bar.BarNumber > OrderBar.BarNumber + 1;
        }

        /// <summary>
        /// A back test fills at the open plus the relative price, 19.5 in the same example,
        /// whatever the current price is.
        /// </summary>
        protected override double GetBackTestPrice(double currentPrice, Bar currentBar)
        {
            return currentBar.Open + _relative_price;
        }
    }
}
