// Stand-in for com.ib.client.Contract, ContractDetails and UnderComp of the IB API client library
// (outside code no registry serves). Contract carries the fields the trading server matches an
// instrument by; the other two only appear in callback signatures.
using System;

namespace com.ib.client
{
    public class Contract
    {
        public String m_symbol;
        public String m_secType;
        public String m_exchange;
        public String m_currency;
    }

    public class ContractDetails
    {
    }

    public class UnderComp
    {
    }
}
