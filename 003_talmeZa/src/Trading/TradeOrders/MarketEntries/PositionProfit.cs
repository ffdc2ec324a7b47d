/*
 * Exposes each market entry's position profit by how many positions ago it was, giving 0 when the
 * collection holds no entry at that offset, so an index of Count or more is answered without
 * touching the collection.
 */
using System;

using talmeZa.Trading.TradeOrders.MarketEntries.Collections;

namespace talmeZa.Trading.TradeOrders.MarketEntries
{
    public class PositionProfit
    {
        MarketEntryCollection _market_entries;

        public PositionProfit(MarketEntryCollection marketEntries)
        {
            _market_entries = marketEntries;            
        }

        public double this[int positionAgo]
        {
            get
            {
                if (_market_entries.Count <= positionAgo)
                {
                    return 0;
                }

                return _market_entries[positionAgo].PositionProfit;
            }
        }
    }
}
