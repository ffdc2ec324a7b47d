/*
 * Short-sale counterpart of the next-bar-open limit sell: it can fill only on the bar right after
 * the order bar, once the current price reaches that bar's open plus the stored offset, expires
 * after that bar, and backtests at the open plus offset.
 */
using System;

using talmeZa.Analysis.Strategies;
using talmeZa.Data;

namespace talmeZa.Trading.TradeOrders
{
    public class SellShortNextBarAtOpenOfNextBarLimitOrder : SellShortOrder
    {
        private double _relative_price;

        #region Constructors.
        /// <summary>
        /// Takes no quantityIsTotal flag, unlike the sell variants.
        /// </summary>
        public SellShortNextBarAtOpenOfNextBarLimitOrder(Strategy strategy, Bar orderBar,
                        double relativePrice, int quantity)
            : base(strategy, orderBar, quantity)
        {
            _relative_price = relativePrice;
        }

        public SellShortNextBarAtOpenOfNextBarLimitOrder(Strategy strategy, Bar orderBar,
                        string name, double relativePrice, int quantity)
            : base(strategy, orderBar, name, quantity)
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
            // No market position is checked, so the order may fill whether the strategy is flat,
            // long or short; only the bar number and the price decide.
            if (((IBarModifier)bar).BarNumber == ((IBarModifier)OrderBar).BarNumber + 1 &&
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
            // An open of 50 with offset -0.25 gives a backtest price of 49.75, the same level that
            // CanExecute uses as its threshold.
            return currentBar.Open + _relative_price;
        }
        #endregion
    }
}
