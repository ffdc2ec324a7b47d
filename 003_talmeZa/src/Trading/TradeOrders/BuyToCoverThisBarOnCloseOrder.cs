/*
 * Covers a short at the close of its own bar. The order is limited to historical bars and expires
 * as soon as a later bar is seen.
 */
using System;
using talmeZa.Analysis.Strategies;
using talmeZa.Data;

namespace talmeZa.Trading.TradeOrders
{
    /// <summary>
    /// Covers at the close of the bar it was placed on, on historical bars only, while short.
    /// </summary>
    public class BuyToCoverThisBarOnCloseOrder : BuyToCoverOrder
    {
        /// <summary>
        /// This form gives no name and no cover-from-specified-entry flag.
        /// </summary>
        public BuyToCoverThisBarOnCloseOrder(Strategy strategy, Bar orderBar, int quantity, bool quantityIsTotal)
            : base(strategy, orderBar, quantity, quantityIsTotal)
        {
        }

        public BuyToCoverThisBarOnCloseOrder(Strategy strategy, Bar orderBar, string name, int quantity, bool quantityIsTotal, bool coverFromSpecifiedEntry)
            : base(strategy, orderBar, name, quantity, quantityIsTotal, coverFromSpecifiedEntry)
        {
        }

        public override TradeOrderType Type
        {
            get { return TradeOrderType.OnClose; }
        }

        protected override bool CanExecute(Bar bar, bool realTimeBar, double currentPrice, DateTime currentUniversalTime)
        {
            // When realTimeBar is true, the order never fills, and it needs a price equal to
            // bar.Close exactly. On bar 10 with a close of 38.25, only 38.25 on a historical bar
            // 10 fills.
            return !realTimeBar && Strategy.Context.TradeOrders.CurrentMarketPositionValue < 0 && bar.BarNumber == OrderBar.BarNumber && currentPrice == bar.Close;
        }

        public override bool IsExpired(Bar bar)
        {
            return bar.BarNumber > OrderBar.BarNumber;
        }
    }
}
