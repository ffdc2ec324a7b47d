/*
 * Base for closing sell orders: every constructor forwards to ClosingOrder and then sets the
 * inherited QuantityIsTotal and, where passed, CloseSpecifiedEntry flags. Action is Sell, IsBuy is
 * false, IsClosingOrder is true and IsLong is true; BuyToCoverOrder is its counterpart with IsBuy
 * true and IsLong false.
 */
using System;
using talmeZa.Analysis.Strategies;
using talmeZa.Data;

namespace talmeZa.Trading.TradeOrders
{
    public abstract class SellOrder : ClosingOrder
    {
        #region Constructors

        public SellOrder(Strategy strategy, Bar orderBar, int quantity, bool quantityIsTotal)
            : base(strategy, orderBar, quantity)
        {
            QuantityIsTotal = quantityIsTotal;
        }

        public SellOrder(Strategy strategy, Bar orderBar, string name, int quantity, bool quantityIsTotal)
            : base(strategy, orderBar, name, quantity)
        {
            QuantityIsTotal = quantityIsTotal;
        }

        /// <summary>
        /// sellFromSpecifiedEntry becomes CloseSpecifiedEntry; the overloads without it leave that
        /// member as ClosingOrder initialises it.
        /// </summary>
        public SellOrder(Strategy strategy, Bar orderBar, string name, int quantity, bool quantityIsTotal, bool sellFromSpecifiedEntry)
            : base(strategy, orderBar, name, quantity)
        {
            QuantityIsTotal = quantityIsTotal;
            CloseSpecifiedEntry = sellFromSpecifiedEntry;
        }

        public SellOrder(Strategy strategy, Bar orderBar, string name, int quantity, double price, bool quantityIsTotal)
            : base(strategy, orderBar, name, quantity, price)
        {
            QuantityIsTotal = quantityIsTotal;
        }

        public SellOrder(Strategy strategy, Bar orderBar, string name, int quantity, double price, bool quantityIsTotal, bool sellFromSpecifiedEntry)
            : base(strategy, orderBar, name, quantity, price)
        {
            QuantityIsTotal = quantityIsTotal;
            CloseSpecifiedEntry = sellFromSpecifiedEntry;
        }

        #endregion

        #region Properties inherited from TradeOrder

        public override TradeOrderAction Action
        {
            get { return TradeOrderAction.Sell; }
        }

        public override bool IsBuy
        {
            get { return false; }
        }

        /// <summary>
        /// Stated explicitly here, while BuyToCoverOrder relies on the inherited value.
        /// </summary>
        public override bool IsClosingOrder
        {
            get { return true; }
        }

        /// <summary>
        /// True while IsBuy is false, so IsLong and IsBuy do not match for this order.
        /// </summary>
        public override bool IsLong
        {
            get { return true; }
        }

        #endregion
    }
}
