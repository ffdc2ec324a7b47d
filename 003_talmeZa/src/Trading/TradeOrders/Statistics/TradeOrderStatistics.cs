/*
 * Holds per-order statistics as public fields plus one property. The six-argument constructor
 * copies each value across, and the empty constructor leaves every value at zero.
 */
#region Using Directives


using talmeZa.Data;
using talmeZa.Analysis.Strategies;
using talmeZa.Trading.TradeOrders.Collections;
using talmeZa.Trading.TradeOrders;
using talmeZa.Trading.TradeOrders.MarketEntries;
using talmeZa.Analysis;

#endregion

namespace talmeZa.Trading.TradeOrders.Statistics
{
	/// <exclude />
	#region TradeOrderStatistics

	public class TradeOrderStatistics : ITradeOrderStatistics
	{
		#region Variables
		
		private int _market_position_value;
		
		public int TotalCount;
		public int OpenCount;
		public int TradeOrderQuantity;
		public int OrderBarNumber;
		public int TradeBarNumber;
		#endregion

		#region Constructor(s)

		public TradeOrderStatistics()
		{
		}

		public TradeOrderStatistics( int totalCount, int openCount, int marketPositionValue, 
			int tradeOrderQuantity, int orderBarNumber, int tradeBarNumber )
		{
			TotalCount = totalCount;
			OpenCount = openCount;
			// Assigned through the property, which stores the value in _market_position_value.
			MarketPositionValue = marketPositionValue;
			TradeOrderQuantity = tradeOrderQuantity;
			OrderBarNumber = orderBarNumber;
			TradeBarNumber = tradeBarNumber;
		}

		#endregion

		#region Properties

		public int MarketPositionValue
		{
			get{ return _market_position_value; }
			set{ _market_position_value = value; }
		}

		#endregion
	}

	#endregion
}
