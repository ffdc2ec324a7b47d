using System;
using talmeZa.Analysis.Strategies;
using talmeZa.Data;

namespace talmeZa.Trading.TradeOrders
{
    /// <summary>
    /// Covers on the bar right after the order bar, while short, once the price is at or below the limit; back tests fill at the limit.
    /// </summary>
    public class BuyToCoverNextBarAtLimitOrder : BuyToCoverOrder
    {
        private double _limit_price;

        public BuyToCoverNextBarAtLimitOrder(Strategy strategy, Bar orderBar, string name, double limitPrice, int quantity, bool quantityIsTotal, bool coverFromSpecifiedEntry)
            : base(strategy, orderBar, name, quantity, quantityIsTotal, coverFromSpecifiedEntry)
        {
            _limit_price = limitPrice;
        }

        public override TradeOrderType Type
        {
            get { return TradeOrderType.NextBarAtLimit; }
        }

        protected override bool CanExecute(Bar bar, bool realTimeBar, double currentPrice, DateTime currentUniversalTime)
        {
            return Strategy.Context.TradeOrders.CurrentMarketPositionValue < 0 && bar.BarNumber == OrderBar.BarNumber + 1 && currentPrice <= _limit_price;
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
