/*
 * Abstract context for report graph components that adds nothing to AnalysisTechniqueContext; both
 * constructors pass straight to the base.
 */
using melretix.Drawing.Charts.Components;

namespace talmeZa.Analysis.ReportGraphComponents
{
    public abstract class ReportGraphComponentContext : AnalysisTechniqueContext
    {
        public ReportGraphComponentContext() : base() { }
        public ReportGraphComponentContext(AnalysisTechnique analysisTechnique, AnalysisContext context)
            : base(analysisTechnique, context) { }
    }
}
