using System;
using melretix;
using melretix.Serialization;
using melretix.Drawing.Charts;
using melretix.Drawing.Charts.Axes;
using melretix.Drawing.Charts.Axes.Collections;
using melretix.Windows.Forms;
using melretix.Drawing.Charts.Components;

using talmeZa.Data;
using talmeZa.Data.Collections;
using talmeZa.Data.GraphComponents;

namespace talmeZa.Analysis.Indicators
{
	/// <summary>
	/// A class which inherits from <see cref="Indicator"/> whose values are
	/// <see cref="Bar"/>s, and whose values should be graphed as price bars.
	/// </summary>
	public abstract class BarIndicator : Indicator, ICustomSerializable
	{
		#region Constructors
		/// <summary>
		/// Default constructor.
		/// </summary>
		protected BarIndicator() : base()
		{
			internal_construct();
			create_properties();
		}

		/// <summary>
		/// Constructs an indicator from a user context.
		/// </summary>
		/// <param name="context">The <see cref="AnalysisContext"/> which will be used
		/// to create the indicator</param>
		protected BarIndicator(AnalysisContext context)
			: base(context)
		{
			internal_construct();

			create_properties();

			BarGraph.ScaleType = ScaleTypes.Linear;
			BarGraph.MaxYScale = Context.UserDefinedMaxY;
			BarGraph.MinYScale = Context.UserDefinedMinY;
			BarGraph.OverlayYScale = YesNoEnum.Yes;

		}

		/// <summary>
		/// Constructs a <see cref="BarIndicator"/> from a <see cref="Serializer"/>.
		/// </summary>
		/// <param name="serializer"></param>
		public BarIndicator(Serializer serializer)
			: base(serializer)
		{
			internal_construct();
		}

		/// <summary>
		/// The graph stays disabled until the first add or update supplies bars.
		/// </summary>
		private void internal_construct()
		{
			_updates = new AxisHighlightCollection();
			_updates.Add(AxisHighlight.EmptyValue);
			_updates[0].Name = Name;
			BarGraph.Enabled = false;
			BarGraph.IndicatorMode = true;
		}
		#endregion

		#region Serialization
		/// <summary>
		/// Serializes the <see cref="BarIndicator"/>.
		/// </summary>
		/// <param name="serializer">The serializer if the serialization operation
		/// is remote, or null if the local serializer is being used</param>
		public override void Serialize(Serializer serializer)
		{
			serializer.ExplicitStartElement("BarIndicator");

			base.Serialize(serializer);

			BarGraph replaced = BarGraph;
			BarGraph = (BarGraph)serializer.ExplicitDataElement("BarGraph", BarGraph);

			serializer.EndElement();

			if (serializer.Loading)
			{
				if (replaced.Properties.Properties["Show Updates"] == null)
					create_properties();
				TakeOverProperties(replaced);
			}
		}
		#endregion

		#region Visible Bars
		public override int FirstRightVisibleBar
		{
			get
			{
				if (Bars == null)
					return 0;
				// Bars.Limiter counts hidden newest bars; the setter ignores writes because bar
				// visibility comes from the bar collection.
				return Bars.RealCount - Bars.Limiter - 1;
			}
			set
			{ }
		}
		#endregion

		#region BarGraph
		protected BarGraph BarGraph = new BarGraph();

		public override GraphComponent GraphComponent
		{
			get { return BarGraph; }
		}
		#endregion

		#region IIndicatorValue
		AxisHighlightCollection _updates;

		void _update_update_value()
		{
			if ((Context.Bars != null) && (Context.Bars.Count > 0))
			{
				// Bars[0] is used as the newest bar, and its close is the value shown on the axis.
				_updates[0].Value = Context.Bars[0].Close;
				_updates[0].Enabled = true;
			}
			else
				_updates[0].Enabled = false;
		}

		void _reset_update_value()
		{
			_updates[0].Enabled = false;
		}

		protected BarCollection Bars
		{
			get { return BarGraph.Bars; }
		}

		public override AxisHighlightCollection GetUpdateValues()
		{
			if (BarGraph != null)
			{
				_update_update_value();
				if (_updates[0].Brush == null || _updates[0].Brush.Color != BarGraph.LineColor)
					_updates[0].Brush = new System.Drawing.SolidBrush(BarGraph.LineColor);
				return _updates;
			}

			return null;
		}

		/// <summary>
		/// Always returns null; bar indicators give no per-bar highlight.
		/// </summary>
		public override AxisHighlightCollection GetUpdateValues(talmeZa.Data.Bar bar)
		{
			AxisHighlightCollection result = null;

			return result;
		}
		#endregion

		#region IndicatorBase
		public override void Initialize()
		{
			base.Initialize();
		}

		/// <summary>
		/// Computes a fresh value for any plotable series
		/// </summary>
		/// <remarks>This function is called from PerformAddNewValue</remarks>
		public override void Calculate()
		{
			base.Calculate();
		}
		#endregion
		
		#region Indicator
		/// <summary>
		/// Event handler for the Indicator Reset event.  This method is to perform any
		/// bar-related reset actions (such as reseting flags) and to call any predecessor
		/// virtual Reset methods.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			_reset_update_value();
		}

		/// <summary>
		/// Event handler for the AddNewValue event.  This method is to perform any
		/// bar-related analysis work (such as incrementing foobars) and then to call
		/// the appropriate Calculate method.  OnCalculated, invalid results should
		/// be set to double.Nan
		/// </summary>
		public override void PerformAddNewValue(AnalysisTechniqueContext context)
		{
			// The graph is disabled before any failure is rethrown, so no half-updated bars get
			// drawn.
			try
			{
				if (Context.Bars != null)
				{
					BarGraph.Bars = Context.Bars.UnderlyingBarCollection;
					BarGraph.Enabled = true;
				}
				else
				{
					BarGraph.Enabled = false;
				}
			}
			catch (Exception error)
			{
				BarGraph.Enabled = false;

				// "throw error" rethrows and resets the exception's stack trace to this point.
				throw error;
			}

			_update_update_value();
		}

		public override void PerformUpdateValue(AnalysisTechniqueContext context, int barsBack)
		{
			try
			{
				if (Context.Bars != null)
				{
					BarGraph.Bars = Context.Bars.UnderlyingBarCollection;
					BarGraph.Enabled = true;
				}
				else
				{
					BarGraph.Enabled = false;
				}
			}
			catch (Exception error)
			{
				BarGraph.Enabled = false;

				throw error;
			}
		}

		/// <summary>
		/// Aligns the overlay by matching the opens of the oldest bar both series share; for counts
		/// 100 and 80 it uses parent index 20 and dependent index 0.
		/// </summary>
		public void UpdateOverlayYDisplaceValue(BarCollection parentBars)
		{
			BarGraph.OverlayYDisplace = 0;

			// If Context or Context.Bars is null, the displacement stays at zero.
			BarCollection dependentBars = Context != null && Context.Bars != null ? Context.Bars.UnderlyingBarCollection : null;

			if (parentBars != null && parentBars.Count > 0 && dependentBars != null && dependentBars.Count > 0)
			{
				int minCount = Math.Min(parentBars.Count, dependentBars.Count);
				BarGraph.OverlayYDisplace = parentBars[parentBars.Count - minCount].Open -
					dependentBars[dependentBars.Count - minCount].Open;
			}
		}
		#endregion

		#region IProperities
		public override YesNoEnum ShowUpdates
		{
			get { return (YesNoEnum)Properties["Show Updates"]; }
			set { Properties["Show Updates"] = value; }
		}

		public override PropertyTable Properties
		{
			get
			{
				PropertyTable result = BarGraph.Properties;
				result.Name = this.Name + " " + ChartBrowserCategory;

				return result;
			}
		}

		private void create_properties()
		{
			// Unlike LineIndicator, the property is grouped under "Symbol" rather than the
			// indicator name.
			Properties.Properties.Add(new PropertySpec("Show Updates", typeof(YesNoEnum), "Symbol"));
			InternalPropertyNames.Add("Show Updates");
			ShowUpdates = YesNoEnum.Yes;
		}
		#endregion
	}
}
