using talmeZa.Trading.TradeOrders.MarketEntries.Collections;

namespace talmeZa.Trading.TradeOrders.MarketEntries
{
	/// <summary>
	/// The entry price of past positions, indexed by how many positions ago; 0 past the end.
	/// </summary>
	public class EntryPrice
	{
		private MarketEntryCollection _market_entries;

		public EntryPrice(MarketEntryCollection marketEntries)
		{
			_market_entries = marketEntries;
		}

		public double this[int positionAgo]
		{
			get
			{
				if (_market_entries.Count <= positionAgo)
					return 0.0;
				return _market_entries[positionAgo].Price;
			}
		}
	}
}
