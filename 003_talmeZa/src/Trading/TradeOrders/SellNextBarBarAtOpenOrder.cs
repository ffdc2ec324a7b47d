/*
 * A sell order of type NextBarAtOpen. It can execute only on the bar directly after the order bar,
 * only while the market position value is positive, and only when the current price exactly equals
 * that bar's open. After that bar it counts as expired.
 */
using System;
using talmeZa.Analysis.Strategies;
using talmeZa.Data;
using talmeZa.Trading.TradeOrders;

namespace talmeZa.Trading.TradeOrders
{
    /// <summary>
    /// A SellOrder that will be executed at the open price at the next bar
    /// </summary>
    public class SellNextBarBarAtOpenOrder
        : SellOrder
    {
        public SellNextBarBarAtOpenOrder(Strategy strategy, Bar orderBar, int quantity, bool quantityIsTotal)
            : base(strategy, orderBar, quantity, quantityIsTotal)
        {
        }

        public SellNextBarBarAtOpenOrder(Strategy strategy, Bar orderBar, string name, int quantity, bool quantityIsTotal)
            : base(strategy, orderBar, name, quantity, quantityIsTotal)
        {
        }

        public SellNextBarBarAtOpenOrder(Strategy strategy, Bar orderBar, string name, int quantity, bool quantityIsTotal, bool sellFromSpecifiedEntry)
            : base(strategy, orderBar, name, quantity, quantityIsTotal,sellFromSpecifiedEntry)
        {
        }

        public override TradeOrderType Type
        {
            get
            {
                return TradeOrderType.NextBarAtOpen;
            }
        }

        protected override bool CanExecute(Bar bar, bool realTimeBar, double currentPrice, DateTime currentUniversalTime)
        {
            // All three tests must hold. For an order placed on bar 41, only bar 42 qualifies, and
            // only when the price passed in equals bar 42's Open.
            if (this.Strategy.Context.TradeOrders.CurrentMarketPositionValue > 0 &&
                bar.BarNumber == this.OrderBar.BarNumber + 1 && currentPrice == bar.Open)
                return true;
            return false;
        }

        public override bool IsExpired(Bar bar)
        {
            // One bar later than the bar number CanExecute accepts, so with an order bar of 41 the
            // order expires from bar 43 onward.
            return (bar.BarNumber > (this.OrderBar.BarNumber+1));
        }
    }
}
