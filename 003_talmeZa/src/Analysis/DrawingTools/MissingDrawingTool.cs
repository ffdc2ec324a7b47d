/*
 * Represents a drawing tool whose serialized element is read through UnknownStartElement. It reads
 * and writes the same nested layout as DrawingTool and its bases, keeping the grips, flags and
 * properties so they can be written back. It never calculates or draws, because
 * InvalidAnalysisTehcnique always reads true. Users see a read-only copy of the loaded properties,
 * while the original table is what gets saved.
 */
using System;
using melretix;
using melretix.Drawing.Charts.Components;
using melretix.Serialization;
using melretix.Windows.Forms;
using System.IO;

namespace talmeZa.Analysis.DrawingTools
{
    public class MissingDrawingTool : DrawingTool, ICustomSerializableSubstitute, IMissingAnalysisTechnique
    {
        private PropertyTable _readonly_properties = new PropertyTable();
        private PropertyTable _loaded_properties;
        private String _unknown_part_local_name = "UnknownPartLocalName";
        private byte[] _unknown_part;
        private GraphComponent _missing_graph_component = new GraphComponent();
        public string AnalysisTechniqueBaseClassName = "MissingAnalysisTechniqueBaseClass";
        public string AnalysisTechniqueTypeName = "MissingAnalysisTechniqueType";
        public string MissingAnalysisTechniqueName;
        public string MissingAnalysisTechniqueCustomSerializationName;
        /// <summary>
        /// The base constructor runs first, when LoadedEditGripsCount is still 0, so this path
        /// builds no grips.
        /// </summary>
        public MissingDrawingTool(
            string missingAnalysisTechniqueCustomSerializationName)
        {
            MissingAnalysisTechniqueCustomSerializationName = missingAnalysisTechniqueCustomSerializationName;
            InvalidAnalysisTehcnique = true;
        }
        
        private bool Enabled = true;

        public override string Name
        {
            get
            {
                return MissingAnalysisTechniqueName;
            }
        }

        public override string Category
        {
            get
            {
                return AnalysisTechniqueTypeName;
            }
        }

        /// <summary>
        /// A separate empty GraphComponent replaces the one that internal_construct creates.
        /// </summary>
        public override melretix.Drawing.Charts.Components.GraphComponent GraphComponent
        {
            get { return _missing_graph_component; }
        }

        public override void CreateAnalysisTechniqueContext(AnalysisContext context)
        {
            Context = new MissingAnalysisTechniqueContext(this, context);
        }

        public MissingDrawingTool(Serializer serializer) : base(serializer)
        { }

        /// <summary>
        /// Mirrors the DrawingTool, AnalysisTechniqueWithContext and AnalysisTechnique elements
        /// field by field, with an empty AnalysisTechnique element, so the element order matches
        /// the layout written by DrawingTool and its bases. The element name goes through
        /// UnknownStartElement by reference.
        /// </summary>
        public override void Serialize(Serializer serializer)
        {
            serializer.UnknownStartElement(ref MissingAnalysisTechniqueName);
            serializer.StartElement("DrawingTool");
            serializer.StartElement("AnalysisTechniqueWithContext");
            serializer.StartElement("AnalysisTechnique");
            serializer.EndElement();
            AnalysisClusterGuid = serializer.DataElement("AnalysisClusterGuid", AnalysisClusterGuid);
            // Reads and writes the value stored in the base, since this class's getter always
            // returns true.
            base.InvalidAnalysisTehcnique = serializer.DataElement("InvalidAnalysisTehcnique", base.InvalidAnalysisTehcnique);
            Enabled = serializer.DataElement("Enabled", Enabled);
            _loaded_properties = serializer.DataElement<PropertyTable>("Properties", _loaded_properties);
            serializer.EndElement();

            // On load, this sets LoadedEditGripsCount, which EditGripsCount returns, before the
            // grip lists are built.
            SerializeEditGrips(serializer);
            serializer.EndElement();
            serializer.EndElement();

            // Copies the loaded properties by writing them to an in-memory XML stream and reading
            // them back. Each copied property is then marked read-only, while _loaded_properties
            // keeps its flags and is what gets saved.
            if (serializer.Loading)
            {
                MemoryStream stream = new MemoryStream();
                XmlTextSerializer clone_properties_serializer = new XmlTextSerializer(stream, "chartsuite.example",
                                                                            "ChartSuite", "PropertiesCopy",
                                                                            1, 1, true);
                clone_properties_serializer.DataElement<PropertyTable>("Props", _loaded_properties);
                clone_properties_serializer.Close();

                stream = new MemoryStream(stream.GetBuffer(), false);
                clone_properties_serializer = new XmlTextSerializer(stream, "chartsuite.example",
                                                                            "ChartSuite", "PropertiesCopy",
                                                                            1, 1, false);

                _readonly_properties = clone_properties_serializer.DataElement<PropertyTable>("Props", null);

                for (int i = 0; i < _readonly_properties.Properties.Count; i++)
                    _readonly_properties.Properties[i].IsReadOnly = true;
            }
        }

        /// <summary>
        /// Empty, so the Calculate calls made by DrawingTool do nothing here.
        /// </summary>
        protected override void Calculate(AnalysisTechniqueContext context)
        { }

        public override void UpdateCachedParameters()
        {
        }

        /// <summary>
        /// Always 0, and assignments are ignored.
        /// </summary>
        public override int FirstRightVisibleBar
        {
            get
            {
                return 0;
            }
            set
            {            
            }
        }

        public string SerializationName
        {
            get { return MissingAnalysisTechniqueCustomSerializationName; }
        }

        /// <summary>
        /// Exposes the read-only copy, renamed on each read like the base table.
        /// </summary>
        public override PropertyTable Properties
        {
            get
            {
                _readonly_properties.Name = Name + " " + ChartBrowserCategory;
                return _readonly_properties;
            }
        }

        /// <summary>
        /// Matches the grip count read from data, so the lists built on load hold exactly that many
        /// grips.
        /// </summary>
        public override int EditGripsCount
        {
            get { return LoadedEditGripsCount; }
        }

        /// <summary>
        /// Always true, so Draw and OnBeforeGripMove in DrawingTool return at once. The setter
        /// still updates the base value that Serialize stores.
        /// </summary>
        public override bool InvalidAnalysisTehcnique
        {
            get
            {
                return true;
            }
            set
            {
                base.InvalidAnalysisTehcnique = value;
            }
        }
    }
}
