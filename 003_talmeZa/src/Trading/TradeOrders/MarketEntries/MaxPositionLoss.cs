/*
 * Exposes the maximum position loss of past market entries by index: positionAgo selects an entry
 * in the wrapped MarketEntryCollection, and an index at or beyond its Count returns 0.0 instead of
 * failing, so with three entries index 3 gives 0.0.
 */
using System;

using talmeZa.Analysis;
using talmeZa.Analysis.ValueSeries;
using talmeZa.Data;
using talmeZa.Data.Collections;
using talmeZa.Instruments;
using talmeZa.Instruments.Collections;
using talmeZa.Trading;
using talmeZa.Trading.Collections;
using talmeZa.Trading.TradeOrders;
using talmeZa.Trading.TradeOrders.MarketEntries;
using talmeZa.Trading.TradeOrders.MarketEntries.Collections;

namespace talmeZa.Trading.TradeOrders.MarketEntries
{
	public class MaxPositionLoss
	{
		private MarketEntryCollection _market_entries;

		public MaxPositionLoss(MarketEntryCollection marketEntries)
		{
			this._market_entries = marketEntries;
		}

		public double this[int positionAgo]
		{
			get
			{
				if(_market_entries.Count <= positionAgo)
				{
					return 0.0;
				}
				else
				{
					return _market_entries[positionAgo].MaxPositionLoss;
				}
			}
		}
	}
}
