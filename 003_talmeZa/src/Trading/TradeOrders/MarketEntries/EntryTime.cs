/*
 * Looks up market entry times by how many positions ago they happened, returning DateTime.MinValue
 * past the end of the collection.
 */
#region Using Directives

using System;

using melretix;
using melretix.Collections.Generic;

using talmeZa.Analysis.Strategies;
using talmeZa.Instruments;

using talmeZa.Trading.TradeOrders.MarketEntries.Collections;

#endregion

namespace talmeZa.Trading.TradeOrders.MarketEntries
{
	/// <exclude />
	#region EntryTime

	public class EntryTime
	{
		#region Variables

		private MarketEntryCollection _market_entries;
	
		#endregion

		#region Constructor(s)

		public EntryTime( MarketEntryCollection marketEntries )
		{
			_market_entries = marketEntries;
		}

		#endregion
	
		#region Indexer
		
		public DateTime this[int positionAgo] 
		{ 
			get
			{
				// With 2 entries, index 2 or higher gives MinValue, while index 0 or 1 gives that
				// entry's Time.
				if( _market_entries.Count <= positionAgo )
				{
					return DateTime.MinValue;
				}

				return _market_entries[positionAgo].Time;
			}
		}

		#endregion
	}

	#endregion
}
