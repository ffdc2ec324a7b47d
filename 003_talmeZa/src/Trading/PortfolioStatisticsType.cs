/*
 * Custom is -1, so the default value zero is Position.
 */
namespace talmeZa.Trading
{
	public enum PortfolioStatisticsType
	{
		Custom = -1,
		Position,
		MarketPrice,
		MarketValue,
		AverageCost,
		UnrealizedPNL,
		RealizedPNL,
	}
}
