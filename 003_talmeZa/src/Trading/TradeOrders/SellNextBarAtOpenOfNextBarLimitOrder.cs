/*
 * Sell order whose limit is set relative to the next bar's open: it can fill only on the bar right
 * after the order bar, while the position is long and the current price is at or above that bar's
 * open plus the stored offset. It expires after that bar, and backtests fill it at the open plus
 * offset.
 */
using System;

using talmeZa.Analysis.Strategies;
using talmeZa.Data;

namespace talmeZa.Trading.TradeOrders
{
    public class SellNextBarAtOpenOfNextBarLimitOrder : SellOrder
    {
        /// <summary>
        /// Added to the execution bar's open; a negative value puts the limit below the open.
        /// </summary>
        private double _relative_price;

        #region Constructors.
        public SellNextBarAtOpenOfNextBarLimitOrder(Strategy strategy, Bar orderBar,
                        double relativePrice, int quantity, bool quantityIsTotal)
            : base(strategy, orderBar, quantity, quantityIsTotal)
        {
            _relative_price = relativePrice;
        }

        public SellNextBarAtOpenOfNextBarLimitOrder(Strategy strategy, Bar orderBar,
                        string name, double relativePrice, int quantity, bool quantityIsTotal)
            : base(strategy, orderBar, name, quantity, quantityIsTotal)
        {
            _relative_price = relativePrice;
        }

        public SellNextBarAtOpenOfNextBarLimitOrder(Strategy strategy, Bar orderBar,
                        string name, double relativePrice, int quantity, bool quantityIsTotal, bool sellFromSpecifyedEntry)
            : base(strategy, orderBar, name, quantity, quantityIsTotal, sellFromSpecifyedEntry)
        {
            _relative_price = relativePrice;
        }
        #endregion

        public sealed override TradeOrderType Type
        {
            get
            {
                return TradeOrderType.NextBarAtOpenOfNextBarLimit;
            }
        }

        protected override bool CanExecute(Bar bar, bool realTimeBar, double currentPrice, DateTime currentUniversalTime)
        {
            // With an open of 100 and an offset of 0.5, prices of 100.5 or more qualify on the
            // next bar.
            if (Strategy.Context.TradeOrders.CurrentMarketPositionValue > 0 && 
                ((IBarModifier)bar).BarNumber == ((IBarModifier)OrderBar).BarNumber + 1 && 
                currentPrice >= bar.Open + _relative_price)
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

        #region Protected methods.
        /// <summary>
        /// Returns simulated price for the backtesting.
        /// </summary>
        protected sealed override double GetBackTestPrice(double currentPrice, Bar currentBar)
        {
            // The backtest price is the limit itself, 100.5 in the example above, whatever the
            // current price.
            return currentBar.Open + _relative_price;
        }
        #endregion
    }
}
