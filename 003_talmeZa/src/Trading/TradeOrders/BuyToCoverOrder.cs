/*
 * Base for closing orders on the short side: every constructor forwards strategy, bar, name,
 * quantity and optional price to ClosingOrder, then sets the inherited QuantityIsTotal flag and,
 * where given, CloseSpecifiedEntry. Action is BuyToCover, IsBuy is true and IsLong is false, the
 * mirror of SellOrder.
 */
using System;
using talmeZa.Analysis.Strategies;
using talmeZa.Data;

namespace talmeZa.Trading.TradeOrders
{
    public abstract class BuyToCoverOrder : ClosingOrder
    {
        #region Constructors

        public BuyToCoverOrder(Strategy strategy, Bar orderBar, int quantity, bool quantityIsTotal)
            : base(strategy, orderBar, quantity)
        {
            QuantityIsTotal = quantityIsTotal;
        }

        public BuyToCoverOrder(Strategy strategy, Bar orderBar, string name, int quantity, bool quantityIsTotal)
            : base(strategy, orderBar, name, quantity)
        {
            QuantityIsTotal = quantityIsTotal;
        }

        /// <summary>
        /// The sellFromSpecifiedEntry argument is stored as CloseSpecifiedEntry; constructors
        /// without it leave that member as ClosingOrder initialises it.
        /// </summary>
        public BuyToCoverOrder(Strategy strategy, Bar orderBar, string name, int quantity, bool quantityIsTotal, bool sellFromSpecifiedEntry)
            : base(strategy, orderBar, name, quantity)
        {
            QuantityIsTotal = quantityIsTotal;
            CloseSpecifiedEntry = sellFromSpecifiedEntry;
        }

        /// <summary>
        /// Price overloads pass the price to the base constructor; the flags are assigned after it
        /// runs, so these values replace anything the base constructor set for them.
        /// </summary>
        public BuyToCoverOrder(Strategy strategy, Bar orderBar, string name, int quantity, double price, bool quantityIsTotal)
            : base(strategy, orderBar, name, quantity, price)
        {
            QuantityIsTotal = quantityIsTotal;
        }

        public BuyToCoverOrder(Strategy strategy, Bar orderBar, string name, int quantity, double price, bool quantityIsTotal, bool sellFromSpecifiedEntry)
            : base(strategy, orderBar, name, quantity, price)
        {
            QuantityIsTotal = quantityIsTotal;
            CloseSpecifiedEntry = sellFromSpecifiedEntry;
        }
        #endregion

        #region Properties inherited from TradeOrder

        public override TradeOrderAction Action
        {
            get { return TradeOrderAction.BuyToCover; }
        }

        public override bool IsBuy
        {
            get { return true; }
        }

        public override bool IsLong
        {
            get { return false; }
        }

        #endregion Properties inherited from TradeOrder
    }
}
