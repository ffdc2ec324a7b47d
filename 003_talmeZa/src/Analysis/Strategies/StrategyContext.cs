/*
 * Abstract context type for strategies that adds nothing to AnalysisTechniqueContext beyond
 * forwarding both constructors.
 */
namespace talmeZa.Analysis.Strategies
{
    public abstract class StrategyContext : AnalysisTechniqueContext
    {
        protected StrategyContext()
        {
        }

        protected StrategyContext(AnalysisTechnique analysisTechnique, AnalysisContext context) :
            base(analysisTechnique, context)
        {
        }
    }
}
