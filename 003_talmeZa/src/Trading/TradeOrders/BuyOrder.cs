/*
 * Base for buy orders that open or add to a long position: it reports the buy action and the long
 * side, and sizes fills against the cluster's maximum open position. OpeningOrder.Execute calls
 * CalculateQuantity with the possibly back-test-corrected price and fills only when the result is
 * above zero.
 */
using System;
using talmeZa.Analysis;
using talmeZa.Analysis.Strategies;
using talmeZa.Data;

namespace talmeZa.Trading.TradeOrders
{
    public abstract class BuyOrder : OpeningOrder
    {
        public BuyOrder(Strategy strategy, Bar orderBar, int quantity)
            : base(strategy, orderBar, quantity)
        {
        }

        public BuyOrder(Strategy strategy, Bar orderBar, string name, int quantity)
            : base(strategy, orderBar, name, quantity)
        {
        }

        public BuyOrder(Strategy strategy, Bar orderBar, string name, int quantity, double price)
            : base(strategy, orderBar, name, quantity, price)
        {
        }
        #region Overriden methods

        /// <summary>
        /// Returns how many shares or contracts to buy, never more than the room left between the
        /// cluster's maximum open position and the current market position. When that room is zero
        /// or negative the returned value is too, and Execute then skips the fill.
        /// </summary>
        internal override int CalculateQuantity(double currentPrice)
        {
            int maxQuantity = Strategy.Context.AnalysisCluster.MaxOpenedPosition;
            int currentMarketPosition = Strategy.Context.TradeOrders.CurrentMarketPositionValue;
            AnalysisCluster cluster = Strategy.Context.AnalysisCluster;

            if (UseDefaultTradeSize)
            {
                if (cluster.DefaultTradeSize_InSharesOrContracts)
                {
                    // The default specified number of sharesOrContracts.
                    int sharesOrContracts = cluster.DefaultTradeSize_SharesOrContracts;

                    // Fixed default size, capped by the room left: with max 5, position 3 and
                    // default 4 the room is 2, so 2 is returned.
                    if (maxQuantity - currentMarketPosition < sharesOrContracts)
                        return maxQuantity - currentMarketPosition;
                    //Return default specified number of sharesOrContracts, if it is within the max quantity.
                    return sharesOrContracts;
                }
                else
                {
                    int roundTo = cluster.DefaultTradeSize_RoundToSharesOrContracts;
                    double dollarsPerTrade = cluster.DefaultTradeSize_PricePerTrade;
                    int minimumSharesOrContracts = cluster.DefaultTradeSize_MinimumSharesOrContracts;

                    // Dollar-based size: trade value over price, floored, capped by the room,
                    // zeroed below the minimum, then floored to a multiple of roundTo. Example:
                    // 10000 / 33 gives 303, room 1000 keeps 303, minimum 100 passes, and roundTo
                    // 100 yields 300.
                    int sharesOrContracts = (int)Math.Floor(dollarsPerTrade / currentPrice);
                    sharesOrContracts = maxQuantity - currentMarketPosition >= sharesOrContracts ? sharesOrContracts : maxQuantity - currentMarketPosition;
                    sharesOrContracts = sharesOrContracts >= minimumSharesOrContracts ? sharesOrContracts : 0;

                    return (int)Math.Floor((double)sharesOrContracts / (double)roundTo) * roundTo;
                }
            }
            else
            {
                // The strategy's own quantity is used as is, subject only to the same cap on the
                // room left.
                int sharesOrContracts = Quantity;

                if (maxQuantity - currentMarketPosition < sharesOrContracts)
                    return maxQuantity - currentMarketPosition;
                return sharesOrContracts;
            }
        }

        #endregion

        #region Properties that differ in sell/buy orders

        public override TradeOrderAction Action
        {
            get { return TradeOrderAction.Buy; }
        }

        public override bool IsBuy
        {
            get { return true; }
        }

        public override bool IsLong
        {
            get { return true; }
        }

        #endregion
    }
}
