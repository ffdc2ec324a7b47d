/*
 * Holds the identifying data of an indicator recorded under an unresolved technique. Name reports
 * the recorded technique name, and Category reports the type name. GraphComponent is an empty
 * component created per instance. The invalid flag always reads true.
 */
#region using

using melretix;
using melretix.Drawing.Charts.Components;
using melretix.Serialization;
using melretix.Threading;
using melretix.Windows.Forms;
using talmeZa.Data;

#endregion using

namespace talmeZa.Analysis.Indicators
{
    public partial class MissingIndicator
    {
        #region Fields

        public string MissingAnalysisTechniqueName;
        public string MissingAnalysisTechniqueCustomSerializationName;

        /// <summary>
        /// These defaults remain until Serialize fills both names from the stream.
        /// </summary>
        public string AnalysisTechniqueBaseClassName = "MissingAnalysisTechniqueBaseClass";
        public string AnalysisTechniqueTypeName = "MissingAnalysisTechniqueType";

        #endregion Fields

        #region Overriden Properties

        public override string Name
        {
            get { return MissingAnalysisTechniqueName; }
        }

        public override string Category
        {
            get { return AnalysisTechniqueTypeName; }
        }

        public override GraphComponent GraphComponent
        {
            get { return _missing_graph_component; }
        }

        /// <summary>
        /// Created empty with each instance, so a chart gets a component with no content.
        /// </summary>
        private GraphComponent _missing_graph_component = new GraphComponent();

        /// <summary>
        /// The getter ignores the stored value, so the technique always reports as invalid. The
        /// setter still updates the base value, which Serialize writes and reads as
        /// "InvalidAnalysisTehcnique".
        /// </summary>
        public override bool InvalidAnalysisTehcnique
        {
            get { return true; }
            set{ base.InvalidAnalysisTehcnique = value; }
        }

        #endregion Overriden Properties
    }
}
