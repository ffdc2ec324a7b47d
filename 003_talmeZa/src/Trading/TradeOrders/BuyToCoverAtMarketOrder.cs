/*
 * Covers a short position at whatever price arrives on the order bar. There is no price test and
 * no GetBackTestPrice override, so the fill uses the base's price handling. The only gates are the
 * bar number and the sign of the context's current market position.
 */
using System;
using talmeZa.Analysis.Strategies;
using talmeZa.Data;

namespace talmeZa.Trading.TradeOrders
{
    /// <summary>
    /// Covers at the current price, on the order bar only, when a short position is open.
    /// </summary>
    public class BuyToCoverAtMarketOrder : BuyToCoverOrder
    {
        /// <summary>
        /// This form gives no name and no cover-from-specified-entry flag, and passes through to
        /// the matching base constructor.
        /// </summary>
        public BuyToCoverAtMarketOrder(Strategy strategy, Bar orderBar, int quantity, bool quantityIsTotal)
            : base(strategy, orderBar, quantity, quantityIsTotal)
        {
        }

        public BuyToCoverAtMarketOrder(Strategy strategy, Bar orderBar, string name, int quantity, bool quantityIsTotal, bool coverFromSpecifiedEntry)
            : base(strategy, orderBar, name, quantity, quantityIsTotal, coverFromSpecifiedEntry)
        {
        }

        public override TradeOrderType Type
        {
            get { return TradeOrderType.AtMarket; }
        }

        protected override bool CanExecute(Bar bar, bool realTimeBar, double currentPrice, DateTime currentUniversalTime)
        {
            // While the position value is negative, e.g. -200, any price on the order bar fills.
            // At 0 or above the order only waits, and IsExpired reports it expired on the next
            // bar.
            return Strategy.Context.TradeOrders.CurrentMarketPositionValue < 0 && bar.BarNumber == OrderBar.BarNumber;
        }

        public override bool IsExpired(Bar bar)
        {
            return bar.BarNumber > OrderBar.BarNumber;
        }

        public override bool IsRealTimeStrategyOrder
        {
            get { return true; }
        }
    }
}
