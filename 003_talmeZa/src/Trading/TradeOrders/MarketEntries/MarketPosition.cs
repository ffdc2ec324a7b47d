/*
 * Reads the current or an earlier market position from a collection of market entries. It reports
 * flat (0) for entries that are closed or beyond the collection's end.
 */
namespace talmeZa.Trading.TradeOrders.MarketEntries
{
    using System;
    using talmeZa.Messages.Alerts;
    using talmeZa.Trading.TradeOrders.MarketEntries.Collections;

    public class MarketPosition
    {
        private MarketEntryCollection _market_entries;

        public MarketPosition(MarketEntryCollection marketEntries)
        {
            _market_entries = marketEntries;
        }

        public int this[int positionAgo]
        {
            get
            {
                // Out of range, e.g. positionAgo 3 with only 3 entries, or a closed entry, both
                // yield 0 instead of the entry's value.
                if (_market_entries.Count <= positionAgo || _market_entries[positionAgo].IsClosed)
                {
                    return 0;
                }
                return _market_entries[positionAgo].MarketPosition;
            }
        }

        public bool IsLong
        {
            // Only a value of exactly 1 counts as long and exactly -1 as short, so any other
            // nonzero value makes IsLong, IsShort and IsFlat all false.
            get { return this[0] == 1; }
        }

        public bool IsShort
        {
            get { return this[0] == -1; }
        }

        public bool IsFlat
        {
            get { return this[0] == 0; }
        }
    }
}
