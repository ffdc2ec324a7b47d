using System;
using talmeZa.Analysis.Strategies;
using talmeZa.Data;

namespace talmeZa.Trading.TradeOrders
{
    /// <summary>
    /// Buys at any price of the bar right after the order bar and expires on any later bar.
    /// </summary>
    public class BuyNextBarAtMarketOrder : BuyOrder
    {
        public BuyNextBarAtMarketOrder(Strategy strategy, Bar orderBar, string name, int quantity)
            : base(strategy, orderBar, name, quantity)
        {
        }

        public override TradeOrderType Type
        {
            get { return TradeOrderType.NextBarAtMarket; }
        }

        protected override bool CanExecute(Bar bar, bool realTimeBar, double currentPrice, DateTime currentUniversalTime)
        {
            return bar.BarNumber == OrderBar.BarNumber + 1;
        }

        public override bool IsExpired(Bar bar)
        {
            return bar.BarNumber > OrderBar.BarNumber + 1;
        }
    }
}
