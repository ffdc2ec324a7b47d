/*
 * Covers a short position on the bar after the order bar when the price reaches that bar's open
 * plus an offset; back tests fill at that level.
 */
using System;
using talmeZa.Analysis.Strategies;
using talmeZa.Data;

namespace talmeZa.Trading.TradeOrders
{
    /// <summary>
    /// Covers on the bar right after the order bar, while short, once the price reaches its open plus the relative price or goes above it.
    /// </summary>
    public class BuyToCoverNextBarAtOpenOfNextBarStopOrder : BuyToCoverOrder
    {
        private double _relative_price;

        public BuyToCoverNextBarAtOpenOfNextBarStopOrder(Strategy strategy, Bar orderBar, string name, double relativePrice, int quantity, bool quantityIsTotal, bool coverFromSpecifiedEntry)
            : base(strategy, orderBar, name, quantity, quantityIsTotal, coverFromSpecifiedEntry)
        {
            _relative_price = relativePrice;
        }

        public override TradeOrderType Type
        {
            get { return TradeOrderType.NextBarAtOpenOfNextBarStop; }
        }

        protected override bool CanExecute(Bar bar, bool realTimeBar, double currentPrice, DateTime currentUniversalTime)
        {
            // Example: order bar 10, bar 11 opens at 50, offset 0.5: executes on bar 11 once the
            // price is 50.5 or more, and only while the position value is below zero.
            return Strategy.Context.TradeOrders.CurrentMarketPositionValue < 0 && bar.BarNumber == OrderBar.BarNumber + 1 && currentPrice >= bar.Open + _relative_price;
        }

        public override bool IsExpired(Bar bar)
        {
            // In that example the order is expired from bar 12 on.
            return bar.BarNumber > OrderBar.BarNumber + 1;
        }

        protected override double GetBackTestPrice(double currentPrice, Bar currentBar)
        {
            return currentBar.Open + _relative_price;
        }
    }
}
