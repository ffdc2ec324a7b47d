/*
 * Round-trips the saved form of an indicator without computing anything. Serialize captures the
 * three names, the context block, an unknown trailing part and the property table. On loading, it
 * also builds a separate read-only copy of the properties. The calculation and update overrides
 * are empty, FirstRightVisibleBar is fixed at 0, and Properties returns the read-only copy.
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
        #region Overridden

        public override void Serialize(Serializer serializer)
        {
            // Each element name is read into, or written from, the field passed by reference, so
            // the outer element names survive a load-save cycle.
            serializer.UnknownStartElement(ref MissingAnalysisTechniqueName);
            serializer.UnknownStartElement(ref AnalysisTechniqueBaseClassName);
            serializer.UnknownStartElement(ref AnalysisTechniqueTypeName);

            serializer.StartElement( "AnalysisTechniqueWithContext" );

            // Written as an empty element, because no real technique body exists here.
            serializer.StartElement( "AnalysisTechnique" );
            serializer.EndElement();

            AnalysisClusterGuid = serializer.DataElement( "AnalysisClusterGuid", AnalysisClusterGuid );
            base.InvalidAnalysisTehcnique = serializer.DataElement("InvalidAnalysisTehcnique", base.InvalidAnalysisTehcnique);
            Enabled = serializer.DataElement("Enabled", Enabled);

            // The loaded table is kept as read, so saving writes it back unchanged.
            _loaded_properties = serializer.DataElement<PropertyTable>("Properties", _loaded_properties);
            
            serializer.EndElement();
            serializer.EndElement();

            // Captures whatever follows the context block as a raw local name and bytes, and
            // writes them back on save.
            serializer.UnknownDataElement(ref _unknown_part_local_name, ref _unknown_part);

            serializer.EndElement();
            serializer.EndElement();

            // Рассериализация второй копии таблицы свойств в обход механизма чтения-записи, делающего ее неизменяемой.
            if( serializer.Loading )
            {
                // The first serializer writes _loaded_properties into memory. The second reads
                // that buffer back through a non-writable stream into a new PropertyTable, so the
                // copy shares no objects with the loaded table.
                System.IO.MemoryStream mem_stream_save = new System.IO.MemoryStream();
                XmlTextSerializer serializer_save = new XmlTextSerializer(mem_stream_save, "TalriRa.com", "TalriRa", "PropertiesCopy", 1, 1, true);
                serializer_save.DataElement<PropertyTable>("Props", _loaded_properties);
                serializer_save.Close();

                mem_stream_save = new System.IO.MemoryStream(mem_stream_save.GetBuffer(), false);
                serializer_save = new XmlTextSerializer(mem_stream_save, "TalriRa.com", "TalriRa", "PropertiesCopy", 1, 1, false);
                _readonly_properties = serializer_save.DataElement<PropertyTable>("Props", null);

                // Marking each property read-only after the copy is built keeps user edits out of
                // the loaded table that gets saved.
                for(int i = 0; i < _readonly_properties.Properties.Count; i++)
                    _readonly_properties.Properties[i].IsReadOnly = true;
            }
        }

        /// <summary>
        /// No calculation is done, so the indicator produces no values.
        /// </summary>
        protected override void Calculate(AnalysisTechniqueContext context)
        {
        }


        public override void UpdateCachedParameters()
        {
        }


        public override void PerformAddNewValue(AnalysisTechniqueContext context)
        {
        }

        public override void PerformUpdateValue(AnalysisTechniqueContext context, int barsBack)
        {
        }

        /// <summary>
        /// Always reports 0, and assignments are discarded.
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

        #region PropertyTable Properties

        public override PropertyTable Properties
        {
            get
            {
                // The table name is rebuilt on each read from the current Name and
                // ChartBrowserCategory. Before any load, the table is the empty one from the field
                // initializer.
                _readonly_properties.Name = this.Name + " " + this.ChartBrowserCategory;
                return _readonly_properties;
            }
        }

        #endregion PropertyTable Properties

        #endregion
    }
}
