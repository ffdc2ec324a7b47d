/*
 * Stop counterpart of the limit cover. It fills on the order bar once the price rises to the stop
 * while the context's market position is short, and back tests price it at the stop. CanExecute
 * and GetBackTestPrice share the one stop value, and IsExpired ends the order after its bar.
 */
using System;
using talmeZa.Analysis.Strategies;
using talmeZa.Data;

namespace talmeZa.Trading.TradeOrders
{
    /// <summary>
    /// Covers on the order bar, while short, once the price is at or above the stop; back tests fill at the stop.
    /// </summary>
    public class BuyToCoverAtStopOrder : BuyToCoverOrder
    {
        private double _stop_price;

        public BuyToCoverAtStopOrder(Strategy strategy, Bar orderBar, string name, double stopPrice, int quantity, bool quantityIsTotal, bool coverFromSpecifiedEntry)
            : base(strategy, orderBar, name, quantity, quantityIsTotal, coverFromSpecifiedEntry)
        {
            _stop_price = stopPrice;
        }

        public override TradeOrderType Type
        {
            get { return TradeOrderType.AtStop; }
        }

        protected override bool CanExecute(Bar bar, bool realTimeBar, double currentPrice, DateTime currentUniversalTime)
        {
            // With a stop of 52.0 and a position value of -100, prices of 52.0 or 53.0 fill and
            // 51.9 does not. The stop sits above the market, so rising prices trigger the cover.
            return Strategy.Context.TradeOrders.CurrentMarketPositionValue < 0 && bar.BarNumber == OrderBar.BarNumber && currentPrice >= _stop_price;
        }

        public override bool IsExpired(Bar bar)
        {
            return bar.BarNumber > OrderBar.BarNumber;
        }

        public override bool IsRealTimeStrategyOrder
        {
            get { return true; }
        }

        /// <summary>
        /// The fill ignores currentPrice: a bar that reaches 53.5 past a 52.0 stop still books
        /// 52.0.
        /// </summary>
        protected override double GetBackTestPrice(double currentPrice, Bar currentBar)
        {
            return _stop_price;
        }
    }
}
