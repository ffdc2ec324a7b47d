/*
 * Stop sell for a closing order: like the market variant it needs a positive position and the
 * order's own bar, and it also needs the current price at or below the stop. It expires after that
 * bar, and the stored stop price replaces the current price as the back-test price.
 */
using System;
using talmeZa.Analysis.Strategies;
using talmeZa.Data;

namespace talmeZa.Trading.TradeOrders
{
    public class SellAtStopOrder : SellOrder
    {
        /// <summary>
        /// Stop level set by each constructor and not changed elsewhere in this class.
        /// </summary>
        private double _stop_price;

        #region Constructors (3)

        public SellAtStopOrder(Strategy strategy, Bar orderBar, double stopPrice, int quantity, bool quantityIsTotal)
            : base(strategy, orderBar, quantity, quantityIsTotal)
        {
            _stop_price = stopPrice;
        }

        public SellAtStopOrder(Strategy strategy, Bar orderBar, string name, double stopPrice, int quantity, bool quantityIsTotal)
            : base(strategy, orderBar, name, quantity, quantityIsTotal)
        {
            _stop_price = stopPrice;
        }

        public SellAtStopOrder(Strategy strategy, Bar orderBar, string name, double stopPrice, int quantity, bool quantityIsTotal, bool sellFromSpecifiedEntry)
            : base(strategy, orderBar, name, quantity, quantityIsTotal, sellFromSpecifiedEntry)
        {
            _stop_price = stopPrice;
        }

        #endregion Constructors

        #region Override properties and methods

        public override TradeOrderType Type
        {
            get { return TradeOrderType.AtStop; }
        }

        protected override bool CanExecute(Bar bar, bool realTimeBar, double currentPrice, DateTime currentUniversalTime)
        {
            // Example: a stop of 49.5 passes at 49.2 or 49.5 but not at 50, and never when the
            // position is flat or short.
            if (Strategy.Context.TradeOrders.CurrentMarketPositionValue > 0 && bar.BarNumber == OrderBar.BarNumber && currentPrice <= _stop_price)
            {
                return true;
            }

            return false;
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
        /// Ignores both arguments and returns the stop level.
        /// </summary>
        protected override double GetBackTestPrice(double currentPrice, Bar currentBar)
        {
            return _stop_price;
        }
        #endregion Override properties and methods
    }
}
