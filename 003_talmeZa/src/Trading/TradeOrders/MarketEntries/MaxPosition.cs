/*
 * Returns an entry's MaxPosition by how many positions ago it is, or 0 past the end of the
 * entries.
 */
namespace talmeZa.Trading.TradeOrders.MarketEntries
{
	public class MaxPosition
	{
		private Collections.MarketEntryCollection _market_entries;
		public MaxPosition(Collections.MarketEntryCollection marketEntries)
		{
			_market_entries = marketEntries;
		}

		public int this[int positionAgo]
		{
			get
			{
				if(_market_entries.Count <= positionAgo) return 0;
				return _market_entries[positionAgo].MaxPosition;
			}
		}
	}
}
