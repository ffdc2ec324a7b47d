/*
 * Market sell for a closing order: it can execute only while the market position is positive and
 * only on the bar it was created for, and it expires once a later bar number arrives.
 */
using System;
using talmeZa.Analysis.Strategies;
using talmeZa.Data;

namespace talmeZa.Trading.TradeOrders
{
    public class SellAtMarketOrder : SellOrder
    {
        #region Constructors (3)

        public SellAtMarketOrder(Strategy strategy, Bar orderBar, int quantity, bool quantityIsTotal)
            : base(strategy, orderBar, quantity, quantityIsTotal)
        {
        }

        public SellAtMarketOrder(Strategy strategy, Bar orderBar, string name, int quantity, bool quantityIsTotal)
            : base(strategy, orderBar, name, quantity, quantityIsTotal)
        {
        }

        public SellAtMarketOrder(Strategy strategy, Bar orderBar, string name, int quantity, bool quantityIsTotal, bool sellFromSpecifiedEntry)
            : base(strategy, orderBar, name, quantity, quantityIsTotal, sellFromSpecifiedEntry)
        {
        }

        #endregion Constructors

        #region Override properties and methods

        public override TradeOrderType Type
        {
            get { return TradeOrderType.AtMarket; }
        }

        /// <summary>
        /// Both conditions must hold; a flat or short position, or any bar other than OrderBar,
        /// returns false.
        /// </summary>
        protected override bool CanExecute(Bar bar, bool realTimeBar, double currentPrice, DateTime currentUniversalTime)
        {
            if (Strategy.Context.TradeOrders.CurrentMarketPositionValue > 0 && bar.BarNumber == OrderBar.BarNumber)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Expiry is by bar number only, so a call with the order's own bar still returns false.
        /// </summary>
        public override bool IsExpired(Bar bar)
        {
            return bar.BarNumber > OrderBar.BarNumber;
        }

        public override bool IsRealTimeStrategyOrder
        {
            get { return true; }
        }

        #endregion Override properties and methods
    }
}
