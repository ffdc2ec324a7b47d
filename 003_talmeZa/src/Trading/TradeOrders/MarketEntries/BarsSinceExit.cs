/*
 * Indexer reporting how many bars have passed since a market entry's exit, counted against the
 * shared analysis context's bar total.
 */
using talmeZa.Trading.TradeOrders.MarketEntries.Collections;
using talmeZa.Analysis;

namespace talmeZa.Trading.TradeOrders.MarketEntries
{
    public class BarsSinceExit
    {
        private MarketEntryCollection _market_entries;
        private AnalysisContext _analysis_context;

        public BarsSinceExit(AnalysisContext analysisContext, MarketEntryCollection marketEntries)
        {
            _market_entries = marketEntries;
            _analysis_context = analysisContext;
        }

        public int this[int positionAgo]
        {
            get
            {
                // Out-of-range or still-open entries give 0; otherwise, with 100 bars and exit bar
                // 97, the result is 100 - 97 - 1 = 2.
                if (_market_entries.Count > positionAgo && _market_entries[positionAgo].IsClosed)
                {
                    return _analysis_context.Bars.Count - _market_entries[positionAgo].ExitBar - 1;
                }
                return 0;
            }
        }
    }
}
