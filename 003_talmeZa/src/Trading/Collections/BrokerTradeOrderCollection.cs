using melretix.Collections.Generic;

namespace talmeZa.Trading.Collections
{
    /// <summary>
    /// Lists broker trade orders, with the change events supplied by the base collection.
    /// </summary>
    public class BrokerTradeOrderCollection : GenericListCollectionBaseWithEvents<BrokerTradeOrder>
    {
        public BrokerTradeOrderCollection()
        {
        }
    }
}
