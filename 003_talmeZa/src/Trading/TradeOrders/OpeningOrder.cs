/*
 * Base for orders that open a position. Execute first asks the subclass's CanExecute, optionally
 * swaps in a back-test price, closes any opposite position through a BeforePositionReverseOrder,
 * and applies the pyramiding rules for adding to a same-side position. It then sizes the trade
 * with CalculateQuantity and fills a clone of this order, returning true only when that fill
 * happens.
 */
using System;
using talmeZa.Analysis;
using talmeZa.Analysis.Strategies;
using talmeZa.Data;
using talmeZa.Trading.TradeOrders.Statistics;

namespace talmeZa.Trading.TradeOrders
{
    public abstract class OpeningOrder : TradeOrder
    {
        public OpeningOrder(Strategy strategy, Bar orderBar, int quantity)
            : base(strategy, orderBar, quantity)
        {
        }

        public OpeningOrder(Strategy strategy, Bar orderBar, string name, int quantity)
            : base(strategy, orderBar, name, quantity)
        {
        }

        public OpeningOrder(Strategy strategy, Bar orderBar, string name, int quantity, double price)
            : base(strategy, orderBar, name, quantity, price)
        {
        }

        #region Overriden methods

        public override bool Execute(Bar bar, bool realTimeBar, double currentPrice, DateTime currentUniversalTime)
        {
            if (CanExecute(bar, realTimeBar, currentPrice, currentUniversalTime))
            {
                AnalysisContext context = Strategy.Context;

                // Price substitution applies only during back-testing with a price type other than
                // None; the subclass's back-test price is passed through CorrectPrice against the
                // bar.
                if (Strategy.BackTestingExecution && (int)Strategy.BackTestPrice != (int)BackTestPriceType.None)
                    currentPrice = TradeOrder.CorrectPrice(GetBackTestPrice(currentPrice, bar), bar, Strategy.Context);

                // An existing position on the other side is closed first, at the same bar, price
                // and time, before the new entry is considered.
                if (context.CurrentMarketPositionValue != 0 && context.MarketPosition.IsLong != IsLong)
                {
                    CloseExisingPositionBeforeReverse(bar, realTimeBar, currentPrice, currentUniversalTime, context.CurrentMarketPositionValue);
                }

                bool canContinue = true;

                // A same-side position blocks the entry unless the order is unrestricted or
                // pyramiding allows it. Pyramiding must not be Disabled and the opened orders must
                // number fewer than the maximum; for types other than Enabled, this order name
                // must also have no statistics yet or have traded on this very bar.
                if (!IsUnrestrictedOrder && !context.MarketPosition.IsFlat && context.MarketPosition.IsLong == IsLong)
                {
                    canContinue = false;

                    if (context.Pyramiding_Type != PyramidingType.Disabled && context.OpenedTradeOrders.Count < context.Pyramiding_MaxEntryOrders)
                    {
                        if (context.Pyramiding_Type == PyramidingType.Enabled)
                            canContinue = true;
                        else
                        {
                            TradeOrderStatistics orderStats = context.OpenedTradeOrders.GetTradeOrderStatistics(Name);

                            if (orderStats == null || orderStats.TradeBarNumber == bar.BarNumber)
                            {
                                canContinue = true;
                            }
                        }
                    }
                }
                if (canContinue)
                {
                    int quantity = CalculateQuantity(currentPrice);

                    // Zero or negative sizes, such as when the maximum position is already
                    // reached, end with false and no fill.
                    if (quantity > 0)
                    {
                        // The fill is applied to a clone rather than to this instance.
                        OpeningOrder order = (OpeningOrder)Clone();
                        order.FillOrder(bar, currentUniversalTime, currentPrice, quantity);

                        return true;
                    }
                    return false;
                }
                return false;
            }
            return false;
        }

        #endregion

        protected void CloseExisingPositionBeforeReverse(Bar bar, bool realTimeBar, double price, DateTime universalTime, int positionToClose)
        {
            if (positionToClose != 0)
            {
                // The position's sign is passed as a bool to the reversal order, which is executed
                // at once with the same bar, price and time.
                ClosingOrder reverseOrder = new BeforePositionReverseOrder(Strategy, bar, Name, price, positionToClose > 0);
                reverseOrder.Execute(bar, realTimeBar, price, universalTime);
            }
        }

        protected abstract bool CanExecute(Bar bar, bool realTimeBar, double currentPrice, DateTime currentUniversalTime);

        #region Order Properties

        public override bool IsClosingOrder
        {
            get { return false; }
        }

        #endregion
    }
}
