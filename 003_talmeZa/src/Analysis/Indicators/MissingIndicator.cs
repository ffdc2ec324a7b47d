/*
 * Indicator built when a saved technique is represented only by its custom serialization name. It
 * keeps that name for re-saving, is marked invalid, and gets a MissingAnalysisTechniqueContext
 * instead of a regular context. The serializer constructor fills its state entirely through
 * Serialize.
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
    public partial class MissingIndicator : Indicator, ICustomSerializableSubstitute, IMissingAnalysisTechnique
    {
        #region Constructor

        public MissingIndicator(string missingAnalysisTechniqueCustomSerializationName)
            : base()
        {
            MissingAnalysisTechniqueCustomSerializationName = missingAnalysisTechniqueCustomSerializationName;
            // Sets the base flag that Serialize writes. The getter reports true regardless.
            InvalidAnalysisTehcnique = true;
        }

        #endregion Constructor

        #region Overriden Methods

        public override void CreateAnalysisTechniqueContext(AnalysisContext context)
        {
            Context = new MissingAnalysisTechniqueContext(this, context);
        }

        #endregion Overriden Methods

        #region Custom Serialization

        /// <summary>
        /// Loading constructor. It does not set the custom serialization name, so SerializationName
        /// stays null unless assigned later.
        /// </summary>
        public MissingIndicator(Serializer serializer)
        {
            Serialize(serializer);
        }

        public string SerializationName
        {
            get { return MissingAnalysisTechniqueCustomSerializationName; }
        }

        #endregion Custom Serialization

        #region Private Members

        /// <summary>
        /// Round-tripped by Serialize under "Enabled"; it stays true when nothing else is loaded.
        /// </summary>
        private bool Enabled = true;
        private PropertyTable _loaded_properties;
        private PropertyTable _readonly_properties = new PropertyTable();

        /// <summary>
        /// Default local name, replaced by Serialize with the name read from the stream.
        /// </summary>
        private string _unknown_part_local_name = "UnknownPartLocalName";
        private byte[] _unknown_part;

        #endregion Private Members
    }
}
