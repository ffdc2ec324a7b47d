/*
 * A short-sale order of type NextBarAtStop. It can execute only on the bar after the order bar,
 * once the current price has fallen to the stop price or below. It expires after that bar, and in
 * backtests it is priced at the stop price.
 */
using System;
using talmeZa.Analysis.Strategies;
using talmeZa.Data;

namespace talmeZa.Trading.TradeOrders
{
    /// <summary>
    /// A sell order that will be executed next bar at a certain price
    /// </summary>
    public class SellShortNextBarAtStopOrder
        : SellShortOrder
    {
        /// <summary>
        /// Threshold for CanExecute and the price reported by GetBackTestPrice.
        /// </summary>
        double _stop_price;
        public SellShortNextBarAtStopOrder(Strategy strategy, Bar orderBar, double stopPrice, int quantity)
            : base(strategy, orderBar, quantity)
        {
            _stop_price = stopPrice;
        }

        public SellShortNextBarAtStopOrder(Strategy strategy, Bar orderBar, string name, double stopPrice, int quantity)
            : base(strategy, orderBar, name, quantity)
        {
            _stop_price = stopPrice;
        }

        public override TradeOrderType Type
        {
            get
            {
                return TradeOrderType.NextBarAtStop;
            }
        }

        protected override bool CanExecute(Bar bar, bool realTimeBar, double currentPrice, DateTime currentUniversalTime)
        {
            // For an order placed on bar 10 with a stop of 99.5, bar 11 at a price of 99.4 or 99.5
            // qualifies; 99.6 does not, and neither does any other bar.
            if (bar.BarNumber == this.OrderBar.BarNumber + 1 && currentPrice <= _stop_price)
                return true;
            return false;
        }

        public override bool IsExpired(Bar bar)
        {
            // Expired from two bars after the order bar, once the single eligible bar has passed.
            return (bar.BarNumber > this.OrderBar.BarNumber + 1);
        }

        protected override double GetBackTestPrice(double currentPrice, Bar currentBar)
        {
            // Returns the stop price itself, ignoring both the current price and the bar.
            return _stop_price;
        }
    }
}
