/*
 * Four order actions numbered 0 to 3 in order; Buy is the default.
 */
namespace talmeZa.Trading.TradeOrders
{
	public enum TradeOrderAction
	{
		Buy,
		Sell,
		SellShort,
		BuyToCover,
	}
}
