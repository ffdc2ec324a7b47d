// Stand-in for com.ib.client.Order, OrderState and Execution of the IB API client library
// (outside code no registry serves). Order carries what the trading server fills an order by;
// the other two only appear in callback signatures.
using System;

namespace com.ib.client
{
    public class Order
    {
        /// <summary>"BUY" or "SELL".</summary>
        public String m_action;
        public int m_totalQuantity;
        /// <summary>"MKT", "LMT", "STP" or "STP LMT".</summary>
        public String m_orderType;
        public double m_lmtPrice;
        public double m_auxPrice;
    }

    public class OrderState
    {
    }

    public class Execution
    {
    }
}
