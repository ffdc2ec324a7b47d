using System;
using com.ib.client;
using melretix.Reflection;
using talmeZa.Trading;

namespace DataProviders.IB
{
    /// <summary>
    /// A broker order placed through the IB data provider. It keeps the id the trading server
    /// knows it by, and builds the IB API order from its own fields.
    /// </summary>
    public class IBTradeOrder : BrokerTradeOrder
    {
        /// <summary>
        /// -1 until the order is placed; placing it again under the same id modifies it.
        /// </summary>
        public int OrderId = -1;

        public IBTradeOrder()
        {
        }

        internal Order CreateOrder()
        {
            Order order = new Order();
            order.m_action = IsBuy ? "BUY" : "SELL";
            order.m_totalQuantity = Quantity;
            // The short names of the order types are the server's codes: MKT, LMT, STP, STP LMT.
            order.m_orderType = ((EnumShortNameAttribute)Attribute.GetCustomAttribute(
                typeof(BrokerTradeOrderType).GetField(BrokerTradeOrderType.ToString()), typeof(EnumShortNameAttribute))).ShortName;
            order.m_lmtPrice = IsLimitPriceSupported ? LimitPrice : 0;
            order.m_auxPrice = IsAuxilaryPriceSupported ? AuxilaryPrice : 0;
            return order;
        }
    }
}
