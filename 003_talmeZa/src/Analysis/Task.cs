/*
 * Base for a unit of work that runs against a worker's controller copy, context, parameters and
 * target function; RecalculationTask derives from it.
 */
using talmeZa.Analysis.Parameters.Collections;
using talmeZa.Analysis.TargetFunctions;

namespace talmeZa.Analysis
{
    internal abstract class Task
    {
        public abstract void Perform(OptimizationAnalysisClustersController analysisClustersController, AnalysisContext analysisContext, OptimizationParameterCollection optimizationParameters, TargetFunction targetFunction);
    }
}
