using System.IO;
using System.Text;
using melretix;
using melretix.Application;
using melretix.Drawing.Charts;
using melretix.Drawing.Charts.Axes.Collections;
using melretix.Drawing.Charts.Components;
using melretix.Serialization;
using melretix.Windows.Forms;
using talmeZa.Trading.TradeOrders;

namespace talmeZa.Analysis.Indicators
{
	/// <summary>
	/// Base for chart indicators; a serialized default style, when set, is applied to the graph
	/// component once at initialization.
	/// </summary>
	[CustomSerializable("{FA363312-8FAB-4682-B5A6-83B4E4AADEE3}")]
	public abstract class Indicator : AnalysisTechniqueWithContext,
		IGraphComponent, IDefaultStyle
	{
		string _default_style;

		protected abstract void Calculate(AnalysisTechniqueContext context);
		public abstract void PerformAddNewValue(AnalysisTechniqueContext context);
		public abstract void PerformUpdateValue(AnalysisTechniqueContext context, int barsBack);

		#region Construction methods
		/// <summary>
		/// Constructor used for serialization/deserialization.
		/// </summary>
		/// <param name="serializer"></param>
		public Indicator(Serializer serializer)
			: base(serializer)
		{
		}

		public override void Serialize(Serializer serializer)
		{
			serializer.ExplicitStartElement("Indicator");
			base.Serialize(serializer);
			serializer.EndElement();
		}

		protected Indicator() {}

		protected Indicator(AnalysisContext context)
			: base(context)
		{
		}

		/// <summary>
		/// On load the deserialized graph component replaces the one that took the stored Enabled
		/// state and whose table holds the technique's properties declared so far (all of them when
		/// the default constructor ran; none when the serializer one did, so the caller builds its
		/// own first). They move to the new table, then take their stored values.
		/// </summary>
		protected void TakeOverProperties(GraphComponent replaced)
		{
			PropertyTable table = ((IConfigurableProperties)replaced).Properties;
			GraphComponent.Enabled = replaced.Enabled;
			for (int i = 0; i < table.Properties.Count; i++)
			{
				PropertySpec spec = table.Properties[i];
				if (Properties.Properties[spec.Name] == null)
				{
					Properties.Properties.Add(spec);
					Properties[spec.Name] = table[spec.Name];
				}
			}
			SynchronizeProperties();
		}
		#endregion

		#region IGraphComponent Members
		public virtual AxisHighlightCollection GetUpdateValues()
		{
			return null;
		}
		public virtual AxisHighlightCollection GetUpdateValues(talmeZa.Data.Bar bar)
		{
			return null;
		}
		public virtual YesNoEnum ShowUpdates
		{
			get
			{
				return YesNoEnum.No;
			}
			set
			{
			}
		}
		#endregion

		public override void Initialize()
		{
			base.Initialize();

			// The style is applied only once, since apply_default_style clears it afterwards.
			if(!string.IsNullOrEmpty(this._default_style))
			{
				this.apply_default_style();
			}
		}

		private void apply_default_style()
		{
			try
			{
				ICustomSerializable CS = this.GraphComponent as ICustomSerializable;
				if(CS != null && !string.IsNullOrEmpty(this._default_style))
				{
					// The string is encoded as UTF-16 bytes to be read by the XML serializer.
					using(MemoryStream MS = new MemoryStream(Encoding.Unicode.GetBytes(this._default_style)))
					{
						XmlTextSerializer S = new XmlTextSerializer(MS,
							ApplicationConfiguration.ApplicationManufacturer,
							ApplicationConfiguration.ApplicationName,
							"Indicator Style",
							ApplicationConfiguration.WorkspaceFormatVersion,
							1, false, true);
						// With this serializer the component is loaded from the style, not written
						// out.
						CS.Serialize(S);
					}
				}
			}
			catch
			{
			}
			// Cleared even after failure, so a broken style is not retried.
			this._default_style = null;
		}

		#region IDefaultStyle Members

		/// <summary>
		/// Only stores the style; it takes effect on the next Initialize.
		/// </summary>
		void IDefaultStyle.SetDefaultStyle(string serializedStyle)
		{
			this._default_style = serializedStyle;
		}

		#endregion
	}
}
