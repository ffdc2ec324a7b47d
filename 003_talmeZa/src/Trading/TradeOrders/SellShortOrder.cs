/*
 * Sizes short entries and marks them as the short side. CalculateQuantity picks the size from
 * either the analysis cluster's default trade size or the order's own Quantity. It then caps the
 * size at the room left under MaxOpenedPosition by the current position. The three side properties
 * are what the shared order logic reads to tell a short from a long.
 */
using System;
using talmeZa.Analysis;
using talmeZa.Analysis.Strategies;
using talmeZa.Data;

namespace talmeZa.Trading.TradeOrders
{
    /// <summary>
    /// Base for orders that open or add to a short position: the action is always SellShort,
    /// IsBuy and IsLong are false.
    /// </summary>
    public abstract class SellShortOrder : OpeningOrder
    {
        public SellShortOrder(Strategy strategy, Bar orderBar, int quantity)
            : base(strategy, orderBar, quantity)
        {
        }

        public SellShortOrder(Strategy strategy, Bar orderBar, string name, int quantity)
            : base(strategy, orderBar, name, quantity)
        {
        }

        #region Overriden methods

        /// <summary>
        /// Caps every size at MaxOpenedPosition minus the size of the current short position, as
        /// BuyOrder does for a long one.
        /// </summary>
        internal override int CalculateQuantity(double currentPrice)
        {
            int maxQuantity = Strategy.Context.AnalysisCluster.MaxOpenedPosition;
            // Short positions carry negative values, so Abs makes -300 count as 300 toward the
            // cap.
            int currentMarketPosition = Math.Abs(Strategy.Context.TradeOrders.CurrentMarketPositionValue);
            AnalysisCluster cluster = Strategy.Context.AnalysisCluster;

            if (UseDefaultTradeSize)
            {
                if (cluster.DefaultTradeSize_InSharesOrContracts)
                {
                    int sharesOrContracts = cluster.DefaultTradeSize_SharesOrContracts;

                    // Example: a cap of 500, a position of -300 and a default of 250 leaves room
                    // for 200, so the result is 200. A full position returns 0.
                    if (maxQuantity - currentMarketPosition < sharesOrContracts)
                        return maxQuantity - currentMarketPosition;
                    return sharesOrContracts;
                }
                else
                {
                    int roundTo = cluster.DefaultTradeSize_RoundToSharesOrContracts;
                    double dollarsPerTrade = cluster.DefaultTradeSize_PricePerTrade;
                    int minimumSharesOrContracts = cluster.DefaultTradeSize_MinimumSharesOrContracts;

                    // For example, 10000 per trade at a price of 47 gives floor(212.77) = 212
                    // shares before capping.
                    int sharesOrContracts = (int)Math.Floor(dollarsPerTrade / currentPrice);
                    sharesOrContracts = maxQuantity - currentMarketPosition >= sharesOrContracts ? sharesOrContracts : maxQuantity - currentMarketPosition;
                    // Below the minimum the size becomes 0. For example, 1000 at 47 gives 21,
                    // which a minimum of 50 turns into 0.
                    sharesOrContracts = sharesOrContracts >= minimumSharesOrContracts ? sharesOrContracts : 0;

                    // Rounding goes down to a multiple of roundTo. For example, 212 with roundTo
                    // 100 gives 200, and 250 capped to 200 stays 200.
                    return (int)Math.Floor((double)sharesOrContracts / (double)roundTo) * roundTo;
                }
            }
            else
            {
                // An explicit quantity gets the same cap as the default share count.
                int sharesOrContracts = Quantity;

                if (maxQuantity - currentMarketPosition < sharesOrContracts)
                    return maxQuantity - currentMarketPosition;
                return sharesOrContracts;
            }
        }

        #endregion

        #region Properties that differ in sell/buy orders

        /// <summary>
        /// IsLong false is what MarketEntryCollection.AddOpeningOrder compares with the open
        /// position. It decides whether this order adds to a short position or starts a new one.
        /// </summary>
        public override TradeOrderAction Action
        {
            get { return TradeOrderAction.SellShort; }
        }

        public override bool IsBuy
        {
            get { return false; }
        }

        public override bool IsLong
        {
            get { return false; }
        }

        #endregion
    }
}
