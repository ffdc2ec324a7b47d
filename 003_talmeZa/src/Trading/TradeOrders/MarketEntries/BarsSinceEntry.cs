using talmeZa.Trading.TradeOrders.MarketEntries.Collections;
using talmeZa.Analysis;

namespace talmeZa.Trading.TradeOrders.MarketEntries
{
    /// <summary>
    /// Counts bars elapsed since a market entry was opened, indexed by how many positions ago.
    /// </summary>
    public class BarsSinceEntry
    {
        private MarketEntryCollection _market_entries;
        private AnalysisContext _analysis_context;

        public BarsSinceEntry(AnalysisContext analysisContext, MarketEntryCollection marketEntries)
        {
            _market_entries = marketEntries;
            _analysis_context = analysisContext;
        }

        public int this[int positionAgo]
        {
            get
            {
                // An index past the last entry yields 0, as BarsSinceExit does.
                if (_market_entries.Count > positionAgo)
                {
                    return _analysis_context.Bars.Count - _market_entries[positionAgo].EntryBar - 1;
                }
                return 0;
            }
        }
    }
}
