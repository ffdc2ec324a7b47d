/*
 * Internal read-write integer market position value for order statistics.
 */
namespace talmeZa.Trading.TradeOrders.Statistics
{
	internal interface ITradeOrderStatistics
	{
		int MarketPositionValue { get; set; }			
	}
}
