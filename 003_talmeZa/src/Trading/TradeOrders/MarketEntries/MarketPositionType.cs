/*
 * Values are signs: -1 short, 0 flat, 1 long, so Flat is the default.
 */
namespace talmeZa.Trading.TradeOrders.MarketEntries
{
	public enum MarketPositionType
	{
		Short = -1,
		Flat = 0,
		Long = 1,
	}
}
