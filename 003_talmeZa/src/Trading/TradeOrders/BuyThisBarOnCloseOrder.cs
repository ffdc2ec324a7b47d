using System;
using talmeZa.Analysis.Strategies;
using talmeZa.Data;

namespace talmeZa.Trading.TradeOrders
{
    /// <summary>
    /// Buys at the close of the bar it was placed on, on historical bars only, and expires once a later bar arrives.
    /// </summary>
    public class BuyThisBarOnCloseOrder : BuyOrder
    {
        public BuyThisBarOnCloseOrder(Strategy strategy, Bar orderBar, string name, int quantity)
            : base(strategy, orderBar, name, quantity)
        {
        }

        public override TradeOrderType Type
        {
            get { return TradeOrderType.OnClose; }
        }

        protected override bool CanExecute(Bar bar, bool realTimeBar, double currentPrice, DateTime currentUniversalTime)
        {
            return !realTimeBar && bar.BarNumber == OrderBar.BarNumber && currentPrice == bar.Close;
        }

        public override bool IsExpired(Bar bar)
        {
            return bar.BarNumber > OrderBar.BarNumber;
        }
    }
}
