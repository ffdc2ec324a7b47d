using System;
using talmeZa.Analysis.Strategies;
using talmeZa.Data;

namespace talmeZa.Trading.TradeOrders
{
    /// <summary>
    /// Sells short on the bar right after the order bar once the price is at or above the limit; back tests fill at the limit.
    /// </summary>
    public class SellShortNextBarAtLimitOrder : SellShortOrder
    {
        private double _limit_price;

        public SellShortNextBarAtLimitOrder(Strategy strategy, Bar orderBar, string name, double limitPrice, int quantity)
            : base(strategy, orderBar, name, quantity)
        {
            _limit_price = limitPrice;
        }

        public override TradeOrderType Type
        {
            get { return TradeOrderType.NextBarAtLimit; }
        }

        protected override bool CanExecute(Bar bar, bool realTimeBar, double currentPrice, DateTime currentUniversalTime)
        {
            return bar.BarNumber == OrderBar.BarNumber + 1 && currentPrice >= _limit_price;
        }

        public override bool IsExpired(Bar bar)
        {
            return bar.BarNumber > OrderBar.BarNumber + 1;
        }

        protected override double GetBackTestPrice(double currentPrice, Bar currentBar)
        {
            return _limit_price;
        }
    }
}
