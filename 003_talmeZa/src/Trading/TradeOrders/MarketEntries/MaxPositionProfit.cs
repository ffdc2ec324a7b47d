using System;
using talmeZa.Trading.TradeOrders;
using talmeZa.Trading.TradeOrders.Collections;
using talmeZa.Trading.TradeOrders.MarketEntries.Collections;


namespace talmeZa.Trading.TradeOrders.MarketEntries
{
	/// <summary>
	/// Maximum profit related to position.
	/// </summary>
	/// <remarks>Note that Count indicates a number of position holding periods available, not bars count.</remarks>
	public class MaxPositionProfit
	{
		// Attributes
		private MarketEntryCollection _market_entries;

		// Constructors
		public MaxPositionProfit(MarketEntryCollection marketEntries) 
		{ 
			// The collection is held by reference, so the indexer always reflects its current
			// contents.
			_market_entries = marketEntries; 
		}

		#region Accessors

		/// <summary>
		/// positionAgo indexes holding periods, not bars. An index past the end returns 0 rather
		/// than throwing.
		/// </summary>
		public double this[int positionAgo]
		{
			get
			{
				if (_market_entries.Count <= positionAgo)
					return 0;
				return _market_entries[positionAgo].MaxPositionProfit;
			}
		}
		#endregion

	}
}
