/*
 * Abstract base for report indicator contexts that adds no members; both constructors forward to
 * AnalysisTechniqueContext, one of them binding an analysis technique to an analysis context.
 */
using melretix;
using melretix.Collections.Generic;
using talmeZa;
using talmeZa.Analysis;
using talmeZa.Analysis.Collections;
using talmeZa.Analysis.TimeSeries;


namespace talmeZa.Analysis.ReportIndicators
{
	public abstract class ReportIndicatorContext : AnalysisTechniqueContext
	{
        #region Construction

		/// <summary>
		/// Default constructor
		/// </summary>
        public ReportIndicatorContext() : base()
		{
		}

        public ReportIndicatorContext(AnalysisTechnique analysisTechnique, AnalysisContext context)
            : base(analysisTechnique, context)
        {
        }

        #endregion Construction
    }
}
