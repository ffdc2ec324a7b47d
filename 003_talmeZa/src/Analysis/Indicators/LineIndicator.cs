using melretix;
using melretix.Serialization;
using melretix.Drawing.Charts;
using melretix.Drawing.Charts.Components;
using melretix.Drawing.Charts.Components.Collections;
using melretix.Drawing.Charts.Axes;
using melretix.Drawing.Charts.Axes.Collections;
using System.Drawing;
using melretix.Windows.Forms;

using talmeZa.Messages;
using talmeZa.Messages.Alerts;
using talmeZa.Analysis.TimeSeries;
using talmeZa.Analysis.TimeSeries.Collections;

namespace talmeZa.Analysis.Indicators
{
	/// <summary>
	/// A class which inherits from <see cref="Indicator"/> whose values are a one-to
	/// -one mapping of the set of real numbers, and whose values should be graphed
	/// as a line.
	/// </summary>
	public abstract class LineIndicator : Indicator, ICustomSerializable, ITimeSeries
	{
		#region Contructors
		/// <summary>
		/// Default contructor
		/// </summary>
		protected LineIndicator() : base()
		{
			internal_construct();
			create_properties();
		}

		/// <summary>
		/// Constructs a <see cref="Indicator"/> from a user context.
		/// </summary>
		/// <param name="context">The <see cref="AnalysisContext"/> which will be used
		/// to create the indicator</param>
		protected LineIndicator(AnalysisContext context) : base(context)
		{
			internal_construct();

			create_properties();

			LineGraph.ScaleType = Context.DefaultScaling;
			LineGraph.MaxYScale = Context.UserDefinedMaxY;
			LineGraph.MinYScale = Context.UserDefinedMinY;
		}

		/// <summary>
		/// Constructs a <see cref="LineIndicator"/> from a <see cref="Serializer"/>.
		/// </summary>
		/// <param name="serializer"></param>
		public LineIndicator(Serializer serializer)
			: base(serializer)
		{
			internal_construct();
		}

		/// <summary>
		/// The single highlight at index 0 is reused on every update; GetUpdateValues relies on it
		/// existing.
		/// </summary>
		private void internal_construct()
		{
			_updates = new AxisHighlightCollection();
			_updates.Add(AxisHighlight.EmptyValue);
			_updates[0].Name = Name;
		}
		#endregion

		#region Serialization
		/// <summary>
		/// Serializes the <see cref="LineIndicator"/>.
		/// </summary>
		/// <param name="serializer">The serializer if the serialization operation is
		/// remote, or null if the local serializer is being used</param>
		public override void Serialize(Serializer serializer)
		{
			serializer.ExplicitStartElement("LineIndicator");

			base.Serialize(serializer);

			LineGraph replaced = LineGraph;
			LineGraph = (LineGraph)serializer.ExplicitDataElement("LineGraph", LineGraph);

			serializer.EndElement();

			if (serializer.Loading)
			{
				if (replaced.Properties.Properties["Show Updates"] == null)
					create_properties();
				TakeOverProperties(replaced);
				_need_to_load_default_style = false;
			}
		}
		#endregion

		#region ITimeSeries
		internal BarCollectionXTimeSeries TimeSeries = null;

		private ReadOnlyTimeSeriesWithLimiter _read_only_time_series;
		#endregion

		#region Visible bars
		/// <summary>
		/// The limiter counts values hidden from the right, so with RealCount 100 and limiter 5 the
		/// first visible bar is 94.
		/// </summary>
		public override int FirstRightVisibleBar
		{
			get { return _read_only_time_series.RealCount - _read_only_time_series.CurrentValueLimiter - 1; }
			set
			{
				int lineDisplace = LineGraph.LineDisplace;
				// A positive LineDisplace shifts the line right, so that many more values are
				// hidden; with RealCount 100, value 10 and displace 3, nextValue is 86, then 85
				// after the decrement.
				int nextValue = lineDisplace > 0 ?
					_read_only_time_series.RealCount - value - 1 - lineDisplace :
					_read_only_time_series.RealCount - value - 1;
				if (nextValue > 0)
					nextValue--;
				// Out-of-range results reset the limiter to 0, which shows every value.
				if (nextValue >= 0 && nextValue <= _read_only_time_series.RealCount)
					_read_only_time_series.CurrentValueLimiter = nextValue;
				else
					_read_only_time_series.CurrentValueLimiter = 0;
			}
		}
		#endregion

		#region LineGraph
		LineGraph LineGraph = new LineGraph();

		public override GraphComponent GraphComponent
		{
			get { return LineGraph; }
		}
		#endregion

		#region Style properties
		bool _need_to_load_default_style = true;

		public sealed class Styles
		{
			public const string DefaultColor = "DefaultColor";
		}
		#endregion

		#region Alerts
		protected double Value;
		#endregion

		
		#region IIndicatorValue
		#region Update values
		AxisHighlightCollection _updates;

		void _update_update_value()
		{
			// A NaN value hides the highlight instead of drawing it at a meaningless level.
			if (!double.IsNaN(Value))
			{
				_updates[0].Value = Value;
				_updates[0].Enabled = true;
			}
			else
				_updates[0].Enabled = false;
		}

		void _reset_update_value()
		{
			_updates[0].Enabled = false;
		}

		public override AxisHighlightCollection GetUpdateValues()
		{
			if (LineGraph != null)
			{
				_update_update_value();
				// The brush is replaced only when the line color has changed, so a new brush is
				// not allocated on every call.
				if (_updates[0].Brush == null || _updates[0].Brush.Color != LineGraph.LineColor)
					_updates[0].Brush = new SolidBrush(LineGraph.LineColor);
				return _updates;
			}

			return null;
		}

		public override AxisHighlightCollection GetUpdateValues(talmeZa.Data.Bar bar)
		{
			AxisHighlightCollection result = null;
			DataPoint dp = null;

			DataPointCollection points = LineGraph.DataPoints;

			// Binary search for the point whose X equals the bar's X; points are assumed to be
			// sorted by X ascending.
			if ((points != null) && (points.Count > 0))
			{
				int startIndex = 0;
				int endIndex = points.Count - 1;

				double startX = points[startIndex].X;
				double endX = points[endIndex].X;
				double barX = bar.X;

				// Bars strictly inside the range are searched; an X equal to either end is matched
				// directly below, and anything outside gives null.
				if (barX > startX && barX < endX)
				{
					while (endIndex - startIndex > 1)
					{
						int middleIndex = (endIndex + startIndex) / 2;

						// If the specified value is less than the item at middleIndex, select the left half
						// of the range and re-iterate.
						double middle = points[middleIndex].X;
						if (middle < barX)
						{
							startIndex = middleIndex;
							startX = points[middleIndex].X;
						}
							// If the specified value is greater than the item at middleIndex, select the right half
							// of the range and re-iterate.
						else if (middle > barX)
						{
							endIndex = middleIndex;
							endX = points[middleIndex].X;
						}
							// If the values are equal, we can just break out and return the value.
						else
							startIndex = endIndex = middleIndex;
					}

					// When no exact match exists, the loop ends with two adjacent points and the
					// left one is used.
					dp = points[startIndex];
				}
				else if (barX == points[startIndex].X)
					dp = points[startIndex];
				else if (barX == points[endIndex].X)
					dp = points[endIndex];

				if (dp != null)
				{
					result = new AxisHighlightCollection();

					// A NaN point yields an empty collection rather than null, so callers can tell
					// "no point" from "no value".
					if (!double.IsNaN(dp.Y))
					{
						result.Add(AxisHighlight.EmptyValue);
						result[0].Name = Name;
						result[0].Value = dp.Y;
						result[0].Enabled = ShowUpdates == YesNoEnum.Yes;
					}
				}
			}

			return result;
		}
		#endregion
		#endregion

		#region IProperties
		public override PropertyTable Properties
		{
			get
			{
				PropertyTable result = LineGraph.Properties;
				result.Name = this.Name + " " + ChartBrowserCategory;

				return result;
			}
		}

		private void create_properties()
		{
			// Adds "Show Updates" to the graph's property table and marks it internal; it must run
			// after LineGraph is set, since Properties reads from it.
			Properties.Properties.Add(new PropertySpec("Show Updates", typeof(YesNoEnum), this.Name));
			InternalPropertyNames.Add("Show Updates");
			ShowUpdates = YesNoEnum.Yes;
		}

		public override YesNoEnum ShowUpdates
		{
			get { return (YesNoEnum)Properties["Show Updates"]; }
			set { Properties["Show Updates"] = value; }
		}
		#endregion

		#region Indicator
		public override void Initialize()
		{
			base.Initialize();
			// The time series and its limiter view are built here, so FirstRightVisibleBar and
			// Reset need Initialize to have run first.
			TimeSeries = new BarCollectionXTimeSeries(Context.Bars.UnderlyingBarCollection);
			_read_only_time_series = new ReadOnlyTimeSeriesWithLimiter(TimeSeries, 0);
			LineGraph.DataPoints = new DataPointCollectionAdapterClass(_read_only_time_series);

			if (_need_to_load_default_style)
				_need_to_load_default_style = false;
		}

		/// <summary>
		/// Event handler for the Indicator Reset event.  This method is to perform any
		/// bar-related reset actions (such as reseting flags) and to call any predecessor
		/// virtual Reset methods.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			if (TimeSeries != null)
				((ITimeSeriesModifier)TimeSeries).Clear();
			// TimeSeries is dereferenced even when the null check above fails, so Reset requires
			// Initialize to have been called.
			TimeSeries.Bars = Context.Bars.UnderlyingBarCollection;
			_reset_update_value();
		}

		/// <summary>
		/// Event handler for the AddNewValue event.  This method is to perform any
		/// bar-related analysis work (such as incrementing foobars) and then to call
		/// the appropriate Calculate method.  OnCalculated, invalid results should be
		/// set to double.Nan
		/// </summary>
		public override void PerformAddNewValue(AnalysisTechniqueContext context)
		{
			bool containsActiveBar = Context.Bars.ContainsLastBar;
			bool isNotRealTime = !Context.Bars.RealTime;

			// Real-time data raises the previous bar's alert before recalculating; otherwise the
			// alert is raised after Calculate for the current bar.
			if (!isNotRealTime && AlertText != null)
			{
				if (containsActiveBar && AlertsEnabled && !GenerateAlertsIntrabar)
					MessageCenter.AddMessage(new Alert(this, AlertText, AlertProperties));
			}

			// Value and AlertText are cleared before Calculate, so a calculation that sets nothing
			// adds no point and raises no alert.
			AlertText = null;
			Value = double.NaN;

			Calculate(context);

			// The value is keyed by the current bar's number, so the series can have gaps where
			// Value stayed NaN.
			if (!double.IsNaN(Value))
				TimeSeries.AddToEnd(((talmeZa.Data.IBarModifier)Context.Bars[0]).BarNumber, Value);

			if (isNotRealTime && AlertText != null)
			{
				if (containsActiveBar && AlertsEnabled && !GenerateAlertsIntrabar)
					MessageCenter.AddMessage(new Alert(this, AlertText, AlertProperties));
			}
		}

		public override void PerformUpdateValue(AnalysisTechniqueContext context, int barsBack)
		{
			if (TimeSeries.Count > 0)
			{
				AlertText = null;
				Value = double.NaN;

				Calculate(context);

				if (!double.IsNaN(Value))
					TimeSeries[TimeSeries.Count - 1 - barsBack] = Value;
			}
			else
				PerformAddNewValue(context);

			// Intrabar alerts fire only for the newest bar and only when intrabar alerts are
			// enabled.
			if (AlertText != null && barsBack == 0 && AlertsEnabled && GenerateAlertsIntrabar && Context.Bars.ContainsLastBar)
				MessageCenter.AddMessage(new Alert(this, AlertText, AlertProperties));
		}

		/// <summary>
		/// For internal use
		/// </summary>
		/// <returns></returns>
		public talmeZa.Analysis.TimeSeries.TimeSeries GetTimeSeries()
		{
			return TimeSeries;
		}

		public override void ClearCalculationResults()
		{
			base.ClearCalculationResults();
			((ITimeSeriesModifier)TimeSeries).Clear();
		}
		#endregion
	}
}
