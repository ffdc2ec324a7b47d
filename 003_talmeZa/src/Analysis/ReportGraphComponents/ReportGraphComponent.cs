/*
 * Base for report graph components that are also analysis techniques. SetAnalysisContext hides the
 * "Data #" property, except in MissingReportGraphComponent, and creates the context. After that,
 * Calculate runs the subclass's Calculate(context) and then raises OnCalculate through the base
 * class. Serialization wraps the base data in an explicit "ReportGraphComponent" element.
 */
using System.Drawing.Drawing2D;

using melretix;
using melretix.Serialization;
using melretix.Drawing;
using melretix.Drawing.Charts.Axes;
using melretix.Drawing.Charts.Axes.Collections;
using melretix.Drawing.Charts.Components;

using melretix.Compilation.References;
using melretix.Compilation.References.Collections;

using talmeZa.Data;
using talmeZa.Data.Collections;
using talmeZa.Analysis.Parameters;
using talmeZa.Analysis.Parameters.Collections;

namespace talmeZa.Analysis.ReportGraphComponents
{
    [CustomSerializable("{7E02961C-73BC-43da-80FF-20C0F95793F3}")]
    public abstract class ReportGraphComponent : AnalysisTechniqueWithContext, IGraphComponent, ICustomSerializable, IHasReferences
    {
        public ReportGraphComponent(Serializer serializer)
            : base(serializer)
        {
        }

        public override void Serialize(Serializer serializer)
        {
            serializer.ExplicitStartElement("ReportGraphComponent");

            base.Serialize(serializer);

            serializer.EndElement();
        }

        protected ReportGraphComponent()
            : base()
        {
        }

        protected ReportGraphComponent(AnalysisContext context)
            : base(context)
        {
        }

        /// <summary>
        /// Hides the data number from property browsing for every report component except
        /// MissingReportGraphComponent, then builds the technique's context from the given analysis
        /// context.
        /// </summary>
        public void SetAnalysisContext(AnalysisContext analysisContext)
        {
            if (!(this is MissingReportGraphComponent))
            {
                Properties.Properties["Data #"].IsBrowsable = false;
            }
            CreateAnalysisTechniqueContext(analysisContext);
        }

        protected abstract void Calculate(AnalysisTechniqueContext context);

        /// <summary>
        /// Calculates this component for its context
        /// </summary>
        public override void Calculate()
        {
            // Without a context, the subclass step is skipped, but OnCalculate is still raised.
            if (Context != null)
            {
                Calculate(Context);
            }

            base.Calculate();
        }

        #region IGraphComponent Members

        /// <returns>axis highlight collection</returns>
        public virtual AxisHighlightCollection GetUpdateValues(double x)
        {
            // do nothing by default
            return null;
        }

        #endregion
    }
}
