/*
 * Covers a short only at the opening price of the bar after the order bar. The match is an exact
 * equality of doubles, so only a price equal to that open fills. IsExpired ends the order from the
 * second bar after.
 */
using System;
using talmeZa.Analysis.Strategies;
using talmeZa.Data;

namespace talmeZa.Trading.TradeOrders
{
    /// <summary>
    /// Covers on the bar right after the order bar, while short, when the price is that bar's open.
    /// </summary>
    public class BuyToCoverNextBarAtOpenOrder : BuyToCoverOrder
    {
        public BuyToCoverNextBarAtOpenOrder(Strategy strategy, Bar orderBar, string name, int quantity, bool quantityIsTotal, bool coverFromSpecifiedEntry)
            : base(strategy, orderBar, name, quantity, quantityIsTotal, coverFromSpecifiedEntry)
        {
        }

        public override TradeOrderType Type
        {
            get { return TradeOrderType.NextBarAtOpen; }
        }

        protected override bool CanExecute(Bar bar, bool realTimeBar, double currentPrice, DateTime currentUniversalTime)
        {
            // With an open of 40.00, a price of 40.00 fills and 40.01 does not. The position value
            // must also be negative.
            return Strategy.Context.TradeOrders.CurrentMarketPositionValue < 0 && bar.BarNumber == OrderBar.BarNumber + 1 && currentPrice == bar.Open;
        }

        public override bool IsExpired(Bar bar)
        {
            return bar.BarNumber > OrderBar.BarNumber + 1;
        }
    }
}
