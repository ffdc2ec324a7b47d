using System;
using talmeZa.Analysis.Strategies;
using talmeZa.Data;

namespace talmeZa.Trading.TradeOrders
{
    /// <summary>
    /// Buys on the bar right after the order bar, when the price is that bar's open.
    /// </summary>
    public class BuyNextBarAtOpenOrder : BuyOrder
    {
        public BuyNextBarAtOpenOrder(Strategy strategy, Bar orderBar, string name, int quantity)
            : base(strategy, orderBar, name, quantity)
        {
        }

        public override TradeOrderType Type
        {
            get { return TradeOrderType.NextBarAtOpen; }
        }

        protected override bool CanExecute(Bar bar, bool realTimeBar, double currentPrice, DateTime currentUniversalTime)
        {
            return bar.BarNumber == OrderBar.BarNumber + 1 && currentPrice == bar.Open;
        }

        public override bool IsExpired(Bar bar)
        {
            return bar.BarNumber > OrderBar.BarNumber + 1;
        }
    }
}
