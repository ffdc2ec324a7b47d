/*
 * Abstract indicator context that adds no members of its own and only forwards the technique and
 * analysis context to its base.
 */
using melretix.Drawing.Charts;

namespace talmeZa.Analysis.Indicators
{
	public abstract class IndicatorContext : AnalysisTechniqueContext
	{
		public IndicatorContext()
		{
		}
		public IndicatorContext(AnalysisTechnique analysisTechnique, AnalysisContext context) : base(analysisTechnique, context)
		{
		}
	}
}
