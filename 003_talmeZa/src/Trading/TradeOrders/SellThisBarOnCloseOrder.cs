/*
 * A sell order of type OnClose that can execute only on the bar it was placed on. That bar must
 * not be real-time, the market position value must be positive, and the current price must exactly
 * equal the bar's close. From the next bar onward it counts as expired.
 */
using System;
using talmeZa.Analysis.Strategies;
using talmeZa.Data;

namespace talmeZa.Trading.TradeOrders
{
    /// <summary>
    /// A SellOrder that will only be executed at the close price of the order bar
    /// </summary>
    public class SellThisBarOnCloseOrder
        : SellOrder
    {
        public SellThisBarOnCloseOrder(Strategy strategy, Bar orderBar, int quantity, bool quantityIsTotal)
            : base(strategy, orderBar, quantity, quantityIsTotal)
        {
        }

        public SellThisBarOnCloseOrder(Strategy strategy, Bar orderBar, string name, int quantity, bool quantityIsTotal)
            : base(strategy, orderBar, name, quantity, quantityIsTotal)
        {
        }

        public SellThisBarOnCloseOrder(Strategy strategy, Bar orderBar, string name, int quantity, bool quantityIsTotal, bool sellFromSpecifyedEntry)
            : base(strategy, orderBar, name, quantity, quantityIsTotal, sellFromSpecifyedEntry)
        {
        }

        public override TradeOrderType Type
        {
            get
            {
                return TradeOrderType.OnClose;
            }
        }

        protected override bool CanExecute(Bar bar, bool realTimeBar, double currentPrice, DateTime currentUniversalTime)
        {
            // All four conditions must hold. A real-time bar is refused even when its price
            // matches the close, so this order fills only on completed bars.
            if (!realTimeBar && this.Strategy.Context.TradeOrders.CurrentMarketPositionValue > 0 &&
                bar.BarNumber == this.OrderBar.BarNumber && currentPrice == bar.Close)
                return true;
            return false;
        }

        public override bool IsExpired(Bar bar)
        {
            // Any bar after the order bar expires it, which matches the single bar CanExecute
            // accepts.
            return (bar.BarNumber > this.OrderBar.BarNumber);
        }
    }
}
