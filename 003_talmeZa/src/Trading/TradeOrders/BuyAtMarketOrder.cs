/*
 * A buy at the current price that can execute only on its own order bar.
 */
using System;
using talmeZa.Analysis.Strategies;
using talmeZa.Data;

namespace talmeZa.Trading.TradeOrders
{
    /// <summary>
    /// Buys at the current price, on the order bar only.
    /// </summary>
    public class BuyAtMarketOrder : BuyOrder
    {
        public BuyAtMarketOrder(Strategy strategy, Bar orderBar, string name, int quantity)
            : base(strategy, orderBar, name, quantity)
        {
        }

        public override TradeOrderType Type
        {
            get { return TradeOrderType.AtMarket; }
        }

        protected override bool CanExecute(Bar bar, bool realTimeBar, double currentPrice, DateTime currentUniversalTime)
        {
            // The price plays no part; matching the bar number is the only condition.
            return bar.BarNumber == OrderBar.BarNumber;
        }

        public override bool IsExpired(Bar bar)
        {
            // Any bar after the order bar expires the order, so an order not filled on its own bar
            // does not carry over.
            return bar.BarNumber > OrderBar.BarNumber;
        }

        public override bool IsRealTimeStrategyOrder
        {
            get { return true; }
        }
    }
}
