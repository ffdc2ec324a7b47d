/*
 * Internal write access to one market entry: exit bar, an integer position value, added
 * TradeOrders and market price updates with a StrategyContext.
 */
using talmeZa.Analysis.Strategies;

namespace talmeZa.Trading.TradeOrders.MarketEntries
{
	internal interface IMarketEntryModifier
	{
		void SetExitBar( int exitBarNumber );
		int MarketPositionValue { get; set; }

		void AddTradeOrder( TradeOrder order );
		void ProcessMarketPrice( double price, StrategyContext strategyContext );
	}
}
