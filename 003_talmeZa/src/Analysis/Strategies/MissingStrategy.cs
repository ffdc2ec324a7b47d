/*
 * Placeholder strategy built from serialized data. It reads a strategy entry's name, base class
 * and type under whatever element names were saved, and keeps its guid, enabled flag and property
 * table. It also keeps one further data element as a name and raw bytes. After loading, the
 * property table is written and read back through in-memory XML, giving a separate copy whose
 * entries are all read-only, and Properties exposes that copy. Calculation does nothing and the
 * backtesting and real-time switches report false, so the entry is listed but never executes.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using melretix;
using melretix.Windows.Forms;
using melretix.Serialization;
using melretix.Drawing.Charts.Components;

using talmeZa.Trading.TradeOrders;
using talmeZa.Analysis;
using talmeZa.Analysis.Functions;
using talmeZa.Data;

namespace talmeZa.Analysis.Strategies
{
	public class MissingStrategyContext : StrategyContext
	{
		public MissingStrategyContext(AnalysisTechnique analysisTechnique, AnalysisContext context) 
			: base (analysisTechnique, context)
		{
		}
	}

	public class MissingStrategy : Strategy, ICustomSerializableSubstitute, IGraphComponent, ICustomSerializable, IMissingAnalysisTechnique
	{
		public string MissingAnalysisTechniqueName;
		public string MissingAnalysisTechniqueCustomSerializationName;
		/// <summary>
		/// Both Name and Category come from values read in Serialize.
		/// </summary>
		public override string Name { get { return this.MissingAnalysisTechniqueName; } }

		public override string Category { get { return AnalysisTechniqueTypeName; } }

		/// <summary>
		/// The getter reports true whatever was set, but the setter still stores the value in the
		/// base, and Serialize reads and writes that base value.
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

		private bool Enabled = true;

		/// <summary>
		/// Holds the table exactly as read, while _readonly_properties holds the separate read-only
		/// copy that Properties returns.
		/// </summary>
		private PropertyTable _loaded_properties;
		private PropertyTable _readonly_properties = new PropertyTable();

		/// <summary>
		/// Name and bytes are passed by ref to UnknownDataElement, so loading can replace the
		/// initial name as well as the data.
		/// </summary>
		private byte[] _unknown_part;
		private string _unknown_part_local_name = "UnknownPartLocalName";

		private GraphComponent _missing_graph_component = new GraphComponent();
		public override GraphComponent GraphComponent { get { return _missing_graph_component; } }

		public string AnalysisTechniqueBaseClassName = "MissingAnalysisTechniqueBaseClass";
		public string AnalysisTechniqueTypeName = "MissingAnalysisTechniqueType";

		public MissingStrategy(string missingAnalysisTechniqueCustomSerializationName)
		{
			this.MissingAnalysisTechniqueCustomSerializationName = missingAnalysisTechniqueCustomSerializationName;
			this.InvalidAnalysisTehcnique = true;
		}

		public override void CreateAnalysisTechniqueContext(AnalysisContext context)
		{
			Context = new MissingStrategyContext(this, context);
		}

		/// <summary>
		/// Fills the fields by running Serialize with the given serializer, the same method that
		/// writes them.
		/// </summary>
		public MissingStrategy(Serializer serializer)
		{
			Serialize(serializer);
		}

		public override void Serialize(Serializer serializer)
		{
			// Each name is read by ref from an element of unknown name. The order here must match
			// the order in which the elements were written.
			serializer.UnknownStartElement(ref MissingAnalysisTechniqueName);
			serializer.UnknownStartElement(ref AnalysisTechniqueBaseClassName);
			serializer.UnknownStartElement(ref AnalysisTechniqueTypeName);

			serializer.StartElement("AnalysisTechniqueWithContext");

			// The AnalysisTechnique element is opened and closed again straight away, with nothing
			// inside it.
			serializer.StartElement("AnalysisTechnique");

			serializer.EndElement();

			this.AnalysisClusterGuid = serializer.DataElement("AnalysisClusterGuid", this.AnalysisClusterGuid);
			base.InvalidAnalysisTehcnique = serializer.DataElement("InvalidAnalysisTehcnique", base.InvalidAnalysisTehcnique);
			this.Enabled = serializer.DataElement("Enabled", this.Enabled);

			this._loaded_properties = serializer.DataElement<PropertyTable>("Properties", this._loaded_properties);

			serializer.EndElement();

			serializer.UnknownDataElement(ref _unknown_part_local_name, ref _unknown_part);

			// This call and the two below close the three elements opened by UnknownStartElement,
			// innermost first.
			serializer.EndElement();

			serializer.EndElement();
			serializer.EndElement();

			// The table is written to memory and parsed back, so marking the copy read-only leaves
			// _loaded_properties untouched.
			if (serializer.Loading)
			{
				MemoryStream stream = new MemoryStream();
				XmlTextSerializer properties_serializer_persist = new XmlTextSerializer(stream, "TalriRa.com", "TalriRa", "PropertiesCopy", 1, 1, true);
				properties_serializer_persist.DataElement<PropertyTable>("Props", this._loaded_properties);
				properties_serializer_persist.Close();

				stream = new MemoryStream(stream.GetBuffer(), false);
				XmlTextSerializer properties_serializer_depersist = new XmlTextSerializer(stream, "TalriRa.com", "TalriRa", "PropertiesCopy", 1, 1, false);
				this._readonly_properties = properties_serializer_depersist.DataElement<PropertyTable>("Props", null);

				// Every property in the copy is flagged read-only.
				for (int i = 0; i < this._readonly_properties.Properties.Count; i++)
					this._readonly_properties.Properties[i].IsReadOnly = true;
			}
		}

		/// <summary>
		/// The placeholder computes nothing.
		/// </summary>
		protected override void Calculate(AnalysisTechniqueContext context) { }

		public override void UpdateCachedParameters()
		{
		}

		/// <summary>
		/// This property and the three execution flags below return fixed values, and their setters
		/// discard what they are given.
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

		public override bool BackTestingExecution
		{
			get
			{
				return false;
			}
			set
			{
			}
		}

		public override bool IsRealTimeStrategy
		{
			get
			{
				return false;
			}
		}

		public override bool RealTimeExecution
		{
			get
			{
				return false;
			}
			set
			{
			}
		}

		/// <summary>
		/// Only the string constructor sets this name, so it stays null when the object is built
		/// from a serializer.
		/// </summary>
		public string SerializationName { get { return MissingAnalysisTechniqueCustomSerializationName; } }

		public override PropertyTable Properties
		{
			get
			{
				// The table name is rebuilt on every read from Name and ChartBrowserCategory.
				_readonly_properties.Name = Name + " " + ChartBrowserCategory;
				return _readonly_properties;
			}
		}
	}
}
