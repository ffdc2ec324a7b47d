/*
 * Wraps a BarGraph so a bar collection can be placed on a chart as a graph component; the wrapper
 * mostly forwards to that graph. The name and category are resolved from the type's attribute
 * data. The bar collection and the display colour are read from the graph, and serialization
 * stores only the graph.
 */
using System.Drawing;
using melretix.Drawing.Charts.Components;
using melretix.Serialization;
using talmeZa.Analysis;
using talmeZa.Analysis.Parameters.Collections;
using talmeZa.Data;
using talmeZa.Data.Collections;
using talmeZa.Data.GraphComponents;

namespace talmeZa.Instruments.GraphComponents
{
    [GraphComponent("Bar Chart", "Charts", UserCreatable = false)]
    [CustomSerializable("{4D6B400C-D585-4541-A3D6-9755DE93E850}")]
    public class InstrumentBarGraphComponent : IGraphComponent, ICustomSerializable, IEditableQuickParameters {
        BarGraph BarGraph;
        public string Name { get { return IGraphComponentImpl.Name(typeof(InstrumentBarGraphComponent)); } }
        public string Category { get { return IGraphComponentImpl.Category(typeof(InstrumentBarGraphComponent)); } }
        /// <summary>
        /// GraphComponent and BarGraphComponent both return the same wrapped graph.
        /// </summary>
        public GraphComponent GraphComponent { get { return BarGraph; } }

        public InstrumentBarGraphComponent(BarCollection bars) {
            BarGraph = new BarGraph();
            Bars = bars;
        }

        /// <summary>
        /// Does not create a BarGraph itself; the graph exists only if the serializer supplies one
        /// while loading.
        /// </summary>
        public InstrumentBarGraphComponent(Serializer serializer) {
            Serialize(serializer);
        }

        public virtual void Serialize(Serializer serializer) {
            serializer.StartElement("InstrumentBarGraphComponent");
            BarGraph = serializer.DataElement("BarGraph", BarGraph);
            serializer.EndElement();
        }

        public BarCollection Bars {
            get { return BarGraph.Bars; }
            // Skips the assignment when the same collection is already set.
            set { if (value != Bars) BarGraph.Bars = value; }
        }

        public BarGraph BarGraphComponent { get { return BarGraph; } }

        string IEditableQuickParameters.Name {
            // The quick-edit label is the bar collection's ToString text.
            get { return Bars.ToString(); }
        }
        Color IEditableQuickParameters.NameColor {
            get { return BarGraph.BarColor; }
        }
        OptimizationParameterCollection IEditableQuickParameters.QuickEditableParameters {
            // Exposes no quick-editable parameters.
            get { return null; }
        }
    }
}
