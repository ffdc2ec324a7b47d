using System;
using talmeZa.Analysis.Strategies;
using talmeZa.Data;

namespace talmeZa.Trading.TradeOrders
{
    /// <summary>
    /// Covers on the bar right after the order bar, while short, once the price is at or above the stop; back tests fill at the stop.
    /// </summary>
    public class BuyToCoverNextBarAtStopOrder : BuyToCoverOrder
    {
        private double _stop_price;

        public BuyToCoverNextBarAtStopOrder(Strategy strategy, Bar orderBar, string name, double stopPrice, int quantity, bool quantityIsTotal, bool coverFromSpecifiedEntry)
            : base(strategy, orderBar, name, quantity, quantityIsTotal, coverFromSpecifiedEntry)
        {
            _stop_price = stopPrice;
        }

        public override TradeOrderType Type
        {
            get { return TradeOrderType.NextBarAtStop; }
        }

        protected override bool CanExecute(Bar bar, bool realTimeBar, double currentPrice, DateTime currentUniversalTime)
        {
            return Strategy.Context.TradeOrders.CurrentMarketPositionValue < 0 && bar.BarNumber == OrderBar.BarNumber + 1 && currentPrice >= _stop_price;
        }

        public override bool IsExpired(Bar bar)
        {
            return bar.BarNumber > OrderBar.BarNumber + 1;
        }

        protected override double GetBackTestPrice(double currentPrice, Bar currentBar)
        {
            return _stop_price;
        }
    }
}
