/*
 * Plots an indicator's calculated values as a histogram. Initialize builds a bar-indexed time
 * series, wraps it in a read-only view whose limiter hides the newest points, and hands that view
 * to the graph as its data points. PerformAddNewValue and PerformUpdateValue reset Value to NaN,
 * run the subclass's Calculate, and append or overwrite a point only when Value comes back as a
 * number. The graph owns the property table, so ShowUpdates lives with the graph through
 * serialization, and the two GetUpdateValues overloads build axis highlights from the latest Value
 * or from the point at a given bar.
 */
using System;
using System.Drawing;

using melretix.Drawing.Charts;
using melretix.Drawing.Charts.Axes;
using melretix.Drawing.Charts.Axes.Collections;
using melretix.Drawing.Charts.Components;

using talmeZa.Analysis.TimeSeries;
using talmeZa.Analysis.TimeSeries.Collections;
using talmeZa.Data;

namespace talmeZa.Analysis.Indicators
{
	/// <summary>
	/// Summary description for Indicator.
	/// </summary>
	/// 
	[Serializable()]
	public abstract class HistogramIndicator : Indicator, ITimeSeries
	{
		private bool _need_to_load_default_style = true;
		/// <summary>
		/// Built by the field initializer, so it exists before any constructor calls
		/// create_properties, which writes into its table through Properties.
		/// </summary>
		private HistogramGraph HistogramGraph = new HistogramGraph();

		/// <summary>
		/// Output of Calculate for the current bar; NaN means no value, so nothing is stored.
		/// </summary>
		protected double Value;

		// Used for calculations.
		internal BarCollectionXTimeSeries TimeSeries;
		/// <summary>
		/// The view the graph draws from; FirstRightVisibleBar sets its CurrentValueLimiter.
		/// </summary>
		private ReadOnlyTimeSeriesWithLimiter _read_only_time_series;

		#region Indicator implementation

		/// <summary>
		/// Creates the properties used internally by the indicator.
		/// </summary>
		private void create_properties()
		{
			// Properties resolves to the graph's table, so this entry is stored in HistogramGraph
			// and defaults to Yes.
			Properties.Properties.Add(new melretix.Windows.Forms.PropertySpec("Show Updates", typeof(melretix.Windows.Forms.YesNoEnum), Name));
			InternalPropertyNames.Add("Show Updates");
			ShowUpdates = melretix.Windows.Forms.YesNoEnum.Yes;
		}

		/// <summary>
		/// Check base.GraphComponent.
		/// </summary>
		public override GraphComponent GraphComponent
		{
			get
			{
				return HistogramGraph;
			}
		}

		// Construct.
		[NonSerialized]
		private AxisHighlightCollection _updates;

		private void internal_construct()
		{
			this._updates = new AxisHighlightCollection();
			// One highlight entry, reused on every GetUpdateValues() call and named after the
			// indicator.
			this._updates.Add(AxisHighlight.EmptyValue);
			this._updates[0].Name = Name;
		}

		/// <summary>
		/// Check base.Initialize.
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();

			// Needs Context, and rebuilding replaces any earlier series, so points from a previous
			// run are dropped; the graph then reads through the limiter view.
			TimeSeries = new BarCollectionXTimeSeries(Context.Bars.UnderlyingBarCollection);
			_read_only_time_series = new ReadOnlyTimeSeriesWithLimiter(TimeSeries, 0);
			HistogramGraph.DataPoints = new DataPointCollectionAdapterClass(_read_only_time_series);

			if (_need_to_load_default_style)
			{
				_need_to_load_default_style = false;
			}
		}

		/// <summary>
		/// Default constructor.
		/// </summary>
		protected HistogramIndicator()
		{
			internal_construct();

			// Don't forget to create the properties.
			create_properties();
		}

		protected HistogramIndicator(AnalysisContext context) : base(context)
		{
			internal_construct();

			// Don't forget to create the properties.
			create_properties();

			// Only this constructor copies the context's scaling and user-defined Y limits into
			// the graph.
			HistogramGraph.ScaleType = Context.DefaultScaling;
			HistogramGraph.MaxYScale = Context.UserDefinedMaxY;
			HistogramGraph.MinYScale = Context.UserDefinedMinY;
		}

		/// <summary>
		/// Constructor needed for serialization.
		/// </summary>
		/// <param name="serializer"></param>
		protected HistogramIndicator(melretix.Serialization.Serializer serializer) : base(serializer)
		{
			internal_construct();
		}

		/// <summary>
		/// Check base.Serialize.
		/// </summary>
		/// <param name="serializer"></param>
		public override void Serialize(melretix.Serialization.Serializer serializer)
		{
			serializer.ExplicitStartElement("HistogramIndicator");

			base.Serialize(serializer);

			// The serializer may return a different graph on load, and the old instance is still
			// needed below for its properties.
			HistogramGraph replaced = HistogramGraph;
			HistogramGraph = (HistogramGraph)serializer.ExplicitDataElement("HistogramGraph", HistogramGraph);

			serializer.EndElement();

			if (serializer.Loading)
			{
				// A graph made through the serialization constructor never ran create_properties,
				// so the entry is added here; through Properties it lands in the loaded graph's
				// table.
				if (replaced.Properties.Properties["Show Updates"] == null)
					create_properties();
				TakeOverProperties(replaced);

				_need_to_load_default_style = false;
			}
		}

		/// <summary>
		/// Use the properties of the graph component.
		/// </summary>
		public override melretix.Windows.Forms.PropertyTable Properties
		{
			get
			{
				melretix.Windows.Forms.PropertyTable property_table = HistogramGraph.Properties;

				// The name is rebuilt on every read, so changes to Name or ChartBrowserCategory
				// show up without any other update.
				property_table.Name = Name + " " + ChartBrowserCategory;

				return property_table;
			}
		}

		/// <summary>
		/// Reset all values.
		/// </summary>
		public override void Reset()
		{
			base.Reset();

			((ITimeSeriesModifier)TimeSeries).Clear();
			// Rebinds the cleared series to the context's current underlying bars, which may
			// differ from those used in Initialize.
			TimeSeries.Bars = Context.Bars.UnderlyingBarCollection;

			_reset_update_value();
		}

		/// <summary>
		/// Check base.PerformAddNewValue.
		/// </summary>
		/// <param name="context"></param>
		public override void PerformAddNewValue(AnalysisTechniqueContext context)
		{
			bool contains_last_bar = Context.Bars.ContainsLastBar;

			// real_time is the negation of Bars.RealTime. When Bars.RealTime is true, alert text
			// left by the previous calculation is posted before recalculating; otherwise the alert
			// from this calculation is posted after it.
			bool real_time = !Context.Bars.RealTime;
			if (!real_time && AlertText != null)
			{
				if (contains_last_bar && AlertsEnabled && !GenerateAlertsIntrabar)
				{
					Messages.MessageCenter.AddMessage(new Messages.Alerts.Alert(this, AlertText, AlertProperties));
				}
			}

			// Clearing both first means a Calculate that sets nothing adds no point and leaves no
			// alert text behind.
			AlertText = null;
			Value = double.NaN;

			Calculate(Context);

			if (!double.IsNaN(Value))
			{
				// The point is keyed by the bar number of Context.Bars[0].
				TimeSeries.AddToEnd(((IBarModifier)Context.Bars[0]).BarNumber, Value);
			}

			if (real_time && AlertText != null)
			{
				if (contains_last_bar && AlertsEnabled && !GenerateAlertsIntrabar)
				{
					Messages.MessageCenter.AddMessage(new Messages.Alerts.Alert(this, AlertText, AlertProperties));
				}
			}
		}

		/// <summary>
		/// Check base.PerformUpdateValue.
		/// </summary>
		/// <param name="context"></param>
		/// <param name="barsBack"></param>
		public override void PerformUpdateValue(AnalysisTechniqueContext context, int barsBack)
		{
			// An empty series has nothing to overwrite, so the update falls back to adding a
			// value.
			if (TimeSeries.Count > 0)
			{
				AlertText = null;
				Value = double.NaN;

				Calculate(Context);

				if (!double.IsNaN(Value))
				{
					// Counts back from the newest point: with 10 points and barsBack 2 this writes
					// index 7.
					TimeSeries[TimeSeries.Count - 1 - barsBack] = Value;
				}
			}
			else
			{
				PerformAddNewValue(context);
			}

			// Intrabar alerts go out only for the newest bar (barsBack 0) and only with
			// GenerateAlertsIntrabar on; PerformAddNewValue covers the opposite setting.
			if (AlertText != null && barsBack == 0 && AlertsEnabled && GenerateAlertsIntrabar && Context.Bars.ContainsLastBar)
			{
				Messages.MessageCenter.AddMessage(new Messages.Alerts.Alert(this, AlertText, AlertProperties));
			}
		}

		/// <summary>
		/// Return the calculated time series.
		/// </summary>
		/// <returns></returns>
		public talmeZa.Analysis.TimeSeries.TimeSeries GetTimeSeries()
		{
			return TimeSeries;
		}

		/// <summary>
		/// Check base.FirstRightVisibleBar.
		/// </summary>
		public override int FirstRightVisibleBar
		{
			get
			{
				// Turns the limiter back into an index: RealCount 100 and limiter 18 give 81.
				return _read_only_time_series.RealCount - _read_only_time_series.CurrentValueLimiter - 1;
			}
			set
			{
				int histogram_displace = HistogramGraph.HistogramDisplace;

				// Counts hidden points right of value, shifted further by a positive displacement.
				// Example: RealCount 100, value 80, displace 0 gives 19, then 18 after the
				// decrement; displace 5 gives 14, then 13.
				int current_value_limiter = (histogram_displace > 0) ?
					_read_only_time_series.RealCount - value - 1 - histogram_displace :
					_read_only_time_series.RealCount - value - 1;

				if (current_value_limiter > 0)
				{
					--current_value_limiter;
				}

				// A result outside 0..RealCount, such as a negative count when value lies past the
				// end, resets the limiter to 0.
				if (current_value_limiter >= 0 && current_value_limiter <= _read_only_time_series.RealCount)
				{
					_read_only_time_series.CurrentValueLimiter = current_value_limiter;
				}
				else
				{
					_read_only_time_series.CurrentValueLimiter = 0;
				}
			}
		}

		#endregion

		#region Update values

		private void _update_update_value()
		{
			// Value is reset to NaN before every calculation, so the highlight shows the last
			// calculated value or is disabled when there is none.
			if (!double.IsNaN(Value))
			{
				_updates[0].Value = Value;
				_updates[0].Enabled = true;
			}
			else
			{
				_updates[0].Enabled = false;
			}
		}

		private void _reset_update_value()
		{
			_updates[0].Enabled = false;
		}

		/// <summary>
		/// Get the current update values.
		/// </summary>
		public override AxisHighlightCollection GetUpdateValues()
		{
			if (HistogramGraph != null)
			{
				_update_update_value();

				// The brush is replaced only when missing or when its color no longer matches the
				// fill color, so repeated calls keep one brush.
				if (_updates[0].Brush == null ||
					(_updates[0].Brush as SolidBrush).Color != HistogramGraph.HistogramFillColor)
				{
					_updates[0].Brush = new SolidBrush(HistogramGraph.HistogramFillColor);
				}

				return _updates;
			}

			return null;
		}

		/// <summary>
		/// Get the current update values, retrieved from the point for the specified bar.
		/// </summary>
		public override AxisHighlightCollection GetUpdateValues(Bar bar)
		{
			AxisHighlightCollection axis_highlights = null;
			DataPoint data_point_to_retrieve_values_for = null;

			melretix.Drawing.Charts.Components.Collections.DataPointCollection histogram_data_points = HistogramGraph.DataPoints;

			// Do a binary search for the bar we want.
			if (histogram_data_points != null && histogram_data_points.Count > 0)
			{
				// Binary search on X, which relies on the data points being in ascending X order.
				int first_low = 0, first_high = histogram_data_points.Count - 1;

				double target_x = bar.X;

				// Don't do a search if trying to retrieve values for a bar that is before the first visible
				// bar or after the last visible.
				if (target_x > histogram_data_points[first_low].X && target_x < histogram_data_points[first_high].X)
				{
					// Narrows until low and high are adjacent, leaving low on the last point whose
					// X is below the target. Example: X values 10, 20, 30, 40 and target 25 end
					// with low at 20.
					while (first_high - first_low > 1)
					{
						int average_index = (first_high + first_low) / 2;

						double average_x = histogram_data_points[average_index].X;

						if (average_x < target_x)
						{
							first_low = average_index;
						}
						else if (average_x > target_x)
						{
							first_high = average_index;
						}
						else
						{
							// An exact match collapses both ends, which also ends the loop.
							first_low = first_high = average_index;
						}
					}

					data_point_to_retrieve_values_for = histogram_data_points[first_low];
				}
				else if (target_x == histogram_data_points[first_low].X)
				{
					data_point_to_retrieve_values_for = histogram_data_points[first_low];
				}
				else if (target_x == histogram_data_points[first_high].X)
				{
					data_point_to_retrieve_values_for = histogram_data_points[first_high];
				}

				if (data_point_to_retrieve_values_for != null)
				{
					// A collection is made for any matched point but stays empty when its Y is
					// NaN.
					axis_highlights = new AxisHighlightCollection();

					// Note that the histogram might not have a value for the specified bar.
					if (!double.IsNaN(data_point_to_retrieve_values_for.Y))
					{
						axis_highlights.Add(AxisHighlight.EmptyValue);
						axis_highlights[0].Name = Name;
						axis_highlights[0].Value = data_point_to_retrieve_values_for.Y;
						// Unlike GetUpdateValues(), this overload takes Enabled from ShowUpdates.
						axis_highlights[0].Enabled = (ShowUpdates == melretix.Windows.Forms.YesNoEnum.Yes);
					}
				}
			}

			return axis_highlights;
		}

		/// <summary>
		/// Are updates currently displayed.
		/// </summary>
		public override melretix.Windows.Forms.YesNoEnum ShowUpdates
		{
			get
			{
				// Read and written through Properties, so the value is kept in the graph's
				// property table.
				return (melretix.Windows.Forms.YesNoEnum)Properties["Show Updates"];
			}
			set
			{
				Properties["Show Updates"] = value;
			}
		}

		#endregion

		/// <summary>
		/// Check base.ClearCalculationResults.
		/// </summary>
		public override void ClearCalculationResults()
		{
			// Clears the stored points but, unlike Reset, keeps the series bound to its current
			// bars.
			base.ClearCalculationResults();

			((ITimeSeriesModifier)TimeSeries).Clear();
		}
	}
}
