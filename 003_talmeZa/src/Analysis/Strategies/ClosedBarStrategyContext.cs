/*
 * Abstract strategy context that adds nothing of its own: it offers a parameterless constructor
 * and one that passes the technique and analysis context on to StrategyContext.
 */
using System.Drawing.Design;
using melretix;
using melretix.Serialization;
using melretix.Windows.Forms;

using talmeZa.Analysis;
using talmeZa.Trading;
using talmeZa.Trading.TradeOrders;
using talmeZa.Analysis.Functions;
using talmeZa.Data;

namespace talmeZa.Analysis.Strategies
{
	public abstract class ClosedBarStrategyContext : StrategyContext
	{
		public ClosedBarStrategyContext()
		{ }

		public ClosedBarStrategyContext(AnalysisTechnique analysisTechnique, AnalysisContext context) 
			: base(analysisTechnique, context)
		{
		}
	}
}
