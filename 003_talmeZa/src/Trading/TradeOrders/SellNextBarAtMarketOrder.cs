/*
 * Sell order that fills at market on the bar right after the one it was placed on, provided the
 * strategy then holds a positive market position. There is no price condition, and past that next
 * bar the order expires.
 */
using System;

using talmeZa.Analysis.Strategies;
using talmeZa.Data;

namespace talmeZa.Trading.TradeOrders
{
    public class SellNextBarAtMarketOrder : SellOrder
    {
        #region Constructors.
        public SellNextBarAtMarketOrder(Strategy strategy, Bar orderBar, int quantity, bool quantityIsTotal)
            : base(strategy, orderBar, quantity, quantityIsTotal)
        {
        }

        public SellNextBarAtMarketOrder(Strategy strategy, Bar orderBar, string name, int quantity, bool quantityIsTotal)
            : base(strategy, orderBar, name, quantity, quantityIsTotal)
        {
        }

        public SellNextBarAtMarketOrder(Strategy strategy, Bar orderBar, string name, int quantity, 
            bool quantityIsTotal, bool sellFromSpecifiedEntry)
            : base(strategy, orderBar, name, quantity, quantityIsTotal, sellFromSpecifiedEntry)
        {
        }
        #endregion
        
        public sealed override TradeOrderType Type
        {
            get
            {
                return TradeOrderType.NextBarAtMarket;
            }
        }

        protected override bool CanExecute(Bar bar, bool realTimeBar, double currentPrice, DateTime currentUniversalTime)
        {
            // Placed on bar 40, the order can execute only on bar 41, and only while the position
            // is long.
            if (Strategy.Context.TradeOrders.CurrentMarketPositionValue > 0 && 
                ((IBarModifier)bar).BarNumber == ((IBarModifier)OrderBar).BarNumber + 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public sealed override bool IsExpired(Bar bar)
        {
            /// If we didn't find price to execute this order on the next bar - the order should be expired.                  
            return ((IBarModifier)bar).BarNumber > ((IBarModifier)OrderBar).BarNumber + 1;
        }
    }
}
