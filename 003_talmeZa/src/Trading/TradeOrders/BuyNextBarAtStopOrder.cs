using System;
using talmeZa.Analysis.Strategies;
using talmeZa.Data;

namespace talmeZa.Trading.TradeOrders
{
    /// <summary>
    /// Buys on the bar right after the order bar once the price is at or above the stop; back tests fill at the stop.
    /// </summary>
    public class BuyNextBarAtStopOrder : BuyOrder
    {
        private double _stop_price;

        public BuyNextBarAtStopOrder(Strategy strategy, Bar orderBar, string name, double stopPrice, int quantity)
            : base(strategy, orderBar, name, quantity)
        {
            _stop_price = stopPrice;
        }

        public override TradeOrderType Type
        {
            get { return TradeOrderType.NextBarAtStop; }
        }

        protected override bool CanExecute(Bar bar, bool realTimeBar, double currentPrice, DateTime currentUniversalTime)
        {
            return bar.BarNumber == OrderBar.BarNumber + 1 && currentPrice >= _stop_price;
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
