/*
 * Declares the calls that feed an analysis context: opening and closing TradeOrders, market prices
 * paired with a StrategyContext, commission and slippage values with a per-trade flag, and the
 * AnalysisCluster and reverse read-only bar collection it works on.
 */
using talmeZa.Analysis.Strategies;
using talmeZa.Data.Collections;
using talmeZa.Trading.TradeOrders;

namespace talmeZa.Analysis
{
	public interface IAnalysisContextModifier
	{
		void AddOpeningOrder( TradeOrder entryOrder );
		void AddClosingOrder( TradeOrder entryOrder );
		void ProcessMarketPrice( double price, StrategyContext strategyContext );
		
		void SetCommission( double value, bool perTrade );
		void SetSlippage( double value, bool perTrade );
		
		AnalysisCluster AnalysisCluster { get; set; }
		ReverseReadOnlyBarCollection BarCollection { get; set; }	
	}
}
