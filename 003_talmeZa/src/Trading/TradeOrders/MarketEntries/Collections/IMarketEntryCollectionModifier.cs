/*
 * Internal write access to a market entry collection: bulk, single and positional insertion,
 * removal, clearing and in-place replacement of MarketEntry items, plus adding opening and closing
 * TradeOrders.
 */
using talmeZa.Analysis;

namespace talmeZa.Trading.TradeOrders.MarketEntries.Collections
{
	internal interface IMarketEntryCollectionModifier
	{
		void AddRange( MarketEntry[] items );
		void AddRange( MarketEntryCollection items );
		void Add( MarketEntry value );
		void Insert( int index, MarketEntry value );
		void Remove( MarketEntry value );
		void Clear();

		void AddOpeningOrder( TradeOrder order );
		void AddClosingOrder( TradeOrder order );
		void Replace( int index, MarketEntry value );
 	}	
}
