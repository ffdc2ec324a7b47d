/*
 * Abstract base for target-function contexts that adds nothing to AnalysisTechniqueContext; both
 * constructors forward straight to the base ones.
 */
using System.Windows.Forms;
using melretix;
using melretix.Serialization;

namespace talmeZa.Analysis.TargetFunctions
{
	/// <summary>
	/// Summary description for TargetFunctionContext.
	/// </summary>
	public abstract class TargetFunctionContext : AnalysisTechniqueContext
	{
		public TargetFunctionContext() {}
		public TargetFunctionContext( AnalysisTechnique analysisTechnique, AnalysisContext context ) : base( analysisTechnique, context ) {}
	}
}
