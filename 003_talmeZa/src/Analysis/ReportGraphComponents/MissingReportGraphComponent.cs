/*
 * Stands in for a report graph component whose type could not be resolved on load. It keeps the
 * component's serialized data so it can be written back, and shows its settings as read-only.
 * ReportGraphComponentAttribute tags component classes with a name under the fixed category
 * "ReportGraphComponent". The placeholder is built either from the unresolved serialization name
 * or straight from a Serializer. It reports itself as invalid, computes nothing and returns an
 * empty GraphComponent.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

using melretix;
using melretix.Serialization;
using melretix.Collections;
using melretix.Collections.Specialized;
using melretix.Drawing;
using melretix.Drawing.Charts.Components;
using melretix.Windows.Forms;

using talmeZa.Instruments;
using talmeZa.Data;

namespace talmeZa.Analysis.ReportGraphComponents
{
	[Serializable]
	[AttributeUsage(AttributeTargets.Class)]
	public class ReportGraphComponentAttribute : AnalysisTechniqueAttribute
	{
		public ReportGraphComponentAttribute(string name) : base(name, "ReportGraphComponent")
		{
		}
	}
	
	public class MissingReportGraphComponent : ReportGraphComponent, melretix.Drawing.Charts.Components.IGraphComponent, IMissingAnalysisTechnique
	{
		/// <summary>
		/// Only carried through Serialize; nothing else here reads it.
		/// </summary>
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

		public override GraphComponent GraphComponent
		{
			get
			{
				return _missing_graph_component;
			}
		}
		
		/// <summary>
		/// The getter ignores the stored flag and always reports true. The setter and Serialize
		/// still keep the base value, so that value round-trips.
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
		
		private melretix.Windows.Forms.PropertyTable _loaded_properties;
		
		private PropertyTable _readonly_properties = new PropertyTable();

		private byte[] _unknown_part;
		private string _unknown_part_local_name = "UnknownPartLocalName";

		private GraphComponent _missing_graph_component = new GraphComponent();

		/// <summary>
		/// Name stays unset here; it is filled only when Serialize reads the element names.
		/// </summary>
		public MissingReportGraphComponent(string missingAnalysisTechniqueCustomSerializationName)
		{
			MissingAnalysisTechniqueCustomSerializationName = missingAnalysisTechniqueCustomSerializationName;
			InvalidAnalysisTehcnique = true;
		}

		public override void CreateAnalysisTechniqueContext(AnalysisContext context)
		{
			Context = new MissingAnalysisTechniqueContext(this, context);
		}

		public MissingReportGraphComponent(Serializer serializer)
		{
			Serialize(serializer);
		}

		public string MissingAnalysisTechniqueName;
		
		public string MissingAnalysisTechniqueCustomSerializationName;
		
		public string AnalysisTechniqueBaseClassName = "MissingAnalysisTechniqueBaseClass";
		public string AnalysisTechniqueTypeName = "MissingAnalysisTechniqueType";

		/// <summary>
		/// The three outer elements go through UnknownStartElement with ref fields, so the same
		/// fields are the source when saving and the target when loading. Every start call has a
		/// matching EndElement below, and this order must be kept for a saved file to read back.
		/// </summary>
		public override void Serialize(Serializer serializer)
		{
			serializer.UnknownStartElement(ref MissingAnalysisTechniqueName);
			serializer.UnknownStartElement(ref AnalysisTechniqueBaseClassName); 
			serializer.UnknownStartElement(ref AnalysisTechniqueTypeName); 
			serializer.StartElement("AnalysisTechniqueWithContext");
				serializer.StartElement("AnalysisTechnique");
				serializer.EndElement();
				
				AnalysisClusterGuid = serializer.DataElement("AnalysisClusterGuid", AnalysisClusterGuid);
				base.InvalidAnalysisTehcnique = serializer.DataElement("InvalidAnalysisTehcnique", base.InvalidAnalysisTehcnique);
				Enabled = serializer.DataElement("Enabled", Enabled);
				_loaded_properties = serializer.DataElement<melretix.Windows.Forms.PropertyTable>("Properties", _loaded_properties);
				
			serializer.EndElement();
			serializer.EndElement();
			serializer.UnknownDataElement(ref _unknown_part_local_name, ref _unknown_part);
			serializer.EndElement(); 
			serializer.EndElement();

			// On load, the loaded properties are copied by writing them to an in-memory XML stream
			// and reading them back. The copy can then be marked read-only, while
			// _loaded_properties, which is what gets saved, keeps its own flags.
			if(serializer.Loading)
			{
				MemoryStream copy = new MemoryStream();
				XmlTextSerializer copy_serializer = new XmlTextSerializer(copy, "TalriRa.com", "TalriRa", "PropertiesCopy", 1, 1, true);
				copy_serializer.DataElement<melretix.Windows.Forms.PropertyTable>("Props", _loaded_properties);
				copy_serializer.Close();
				copy = new MemoryStream(copy.GetBuffer(), false);
				copy_serializer = new XmlTextSerializer(copy, "TalriRa.com", "TalriRa", "PropertiesCopy", 1, 1, false);
				_readonly_properties = copy_serializer.DataElement<melretix.Windows.Forms.PropertyTable>("Props", null);
				for(int i = 0; i < _readonly_properties.Properties.Count; i++)
				{
					_readonly_properties.Properties[i].IsReadOnly = true;
				}
			}
		}

		protected override void Calculate(AnalysisTechniqueContext context)
		{
		}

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
			get
			{
				return MissingAnalysisTechniqueCustomSerializationName;
			}
		}

		public override PropertyTable Properties
		{
			get
			{
				// The name is rebuilt from Name and ChartBrowserCategory on every read.
				_readonly_properties.Name = Name + " " + ChartBrowserCategory;
				return _readonly_properties;
			}
		}
		
		public override void UpdateCachedParameters()
		{
		}
	}
}
