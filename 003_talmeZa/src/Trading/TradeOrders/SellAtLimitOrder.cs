/*
 * Sell order with a fixed limit price that is good only for the bar it was placed on. It can fill
 * while the strategy holds a positive market position and the current price is at or above the
 * limit, expires as soon as a later bar number arrives, and fills at the limit price itself in
 * backtests.
 */
using System;

using talmeZa.Analysis.Strategies;
using talmeZa.Data;

namespace talmeZa.Trading.TradeOrders
{
    public class SellAtLimitOrder : SellOrder
    {
        private double _limit_price;

        #region Constructors.
        public SellAtLimitOrder(Strategy strategy, Bar orderBar, double limitPrice, int quantity, bool quantityIsTotal)
            : base(strategy, orderBar, quantity, quantityIsTotal)
        {
            _limit_price = limitPrice;
        }

        public SellAtLimitOrder(Strategy strategy, Bar orderBar, string name, double limitPrice, int quantity, bool quantityIsTotal)
            : base(strategy, orderBar, name, quantity, quantityIsTotal)
        {
            _limit_price = limitPrice;
        }

        public SellAtLimitOrder(Strategy strategy, Bar orderBar, string name, double limitPrice, int quantity,
            bool quantityIsTotal, bool sellFromSpecifyedEntry)
            : base(strategy, orderBar, name, quantity, quantityIsTotal, sellFromSpecifyedEntry)
        {
            _limit_price = limitPrice;
        }
        #endregion

        public sealed override TradeOrderType Type
        {
            get
            {
                return TradeOrderType.AtLimit;
            }
        }

         protected override bool CanExecute(Bar bar, bool realTimeBar, double currentPrice, DateTime currentUniversalTime)
        {
            // All three must hold: a long position, the very bar the order was placed on, and a
            // price reaching the limit; with limit 101.5, a price of 101.4 does not fill and 101.6
            // does.
            if (Strategy.Context.TradeOrders.CurrentMarketPositionValue > 0 &&
                ((IBarModifier)bar).BarNumber == ((IBarModifier)OrderBar).BarNumber &&
                currentPrice >= _limit_price)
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
             // Only bar numbers are compared, so the order survives every update within its own
             // bar.
             return ((IBarModifier)bar).BarNumber > ((IBarModifier)OrderBar).BarNumber;
         }

         public sealed override bool IsRealTimeStrategyOrder
         {
             get
             {
                 return true;
             }
         }

         #region Protected methods.
         /// <summary>
         /// Returns simulated price for the backtesting.
         /// </summary>
         protected sealed override double GetBackTestPrice(double currentPrice, Bar currentBar)
         {
             // The fill is the limit itself, not the better current price: 101.6 in the example
             // above still fills at 101.5.
             return _limit_price;
         }
         #endregion
    }
}
