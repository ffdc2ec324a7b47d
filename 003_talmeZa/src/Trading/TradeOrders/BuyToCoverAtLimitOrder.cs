/*
 * Fills a short cover through three overrides that the BuyToCoverOrder base calls. CanExecute
 * tests the current price against the limit, IsExpired retires the order after its bar, and
 * GetBackTestPrice supplies the fill price in back tests. The short check reads the market
 * position that the strategy's context keeps, so a flat or long position blocks the fill.
 */
using System;
using talmeZa.Analysis.Strategies;
using talmeZa.Data;

namespace talmeZa.Trading.TradeOrders
{
    /// <summary>
    /// Covers on the order bar, while short, once the price is at or below the limit; back tests fill at the limit.
    /// </summary>
    public class BuyToCoverAtLimitOrder : BuyToCoverOrder
    {
        private double _limit_price;

        public BuyToCoverAtLimitOrder(Strategy strategy, Bar orderBar, string name, double limitPrice, int quantity, bool quantityIsTotal, bool coverFromSpecifiedEntry)
            : base(strategy, orderBar, name, quantity, quantityIsTotal, coverFromSpecifiedEntry)
        {
            _limit_price = limitPrice;
        }

        public override TradeOrderType Type
        {
            get { return TradeOrderType.AtLimit; }
        }

        protected override bool CanExecute(Bar bar, bool realTimeBar, double currentPrice, DateTime currentUniversalTime)
        {
            // For example, with a limit of 50.0 and a position value of -100, a price of 49.8 on
            // the order bar fills and 50.2 does not. A value of 0 blocks the fill at any price.
            return Strategy.Context.TradeOrders.CurrentMarketPositionValue < 0 && bar.BarNumber == OrderBar.BarNumber && currentPrice <= _limit_price;
        }

        public override bool IsExpired(Bar bar)
        {
            return bar.BarNumber > OrderBar.BarNumber;
        }

        public override bool IsRealTimeStrategyOrder
        {
            get { return true; }
        }

        protected override double GetBackTestPrice(double currentPrice, Bar currentBar)
        {
            return _limit_price;
        }
    }
}
