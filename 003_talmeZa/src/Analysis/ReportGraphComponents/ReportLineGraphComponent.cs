/*
 * Report component that presents its results as a single line graph. Subclasses add points through
 * AddDataPoint while calculating. Calculate empties the point list before the base calculation
 * runs. GetUpdateValues looks up the point at a mouse X by binary search and turns its Y into an
 * axis highlight. Serialize writes the base state and then the line graph inside a
 * "ReportLineGraphComponent" element.
 */
using System;

using melretix.Serialization;
using melretix.Drawing.Charts;
using melretix.Drawing.Charts.Axes;
using melretix.Drawing.Charts.Axes.Collections;
using melretix.Drawing.Charts.Components;
using melretix.Drawing.Charts.Components.Collections;
using melretix.Windows.Forms;

namespace talmeZa.Analysis.ReportGraphComponents
{
	/// <summary>
	/// Report graph componen consisting of line graph compoonent.
	/// </summary>
	public abstract class ReportLineGraphComponent : ReportGraphComponent
	{
		/// <summary>
		/// Every constructor calls this, so the line graph has a point collection before Calculate
		/// or AddDataPoint touches it.
		/// </summary>
		private void internal_construct()
		{
			_line_graph.DataPoints = new DataPointCollection();
		}

		// Attributes

 		#region Child GraphComponents
		LineGraph _line_graph = new LineGraph(); 
		#endregion
		// Constructor
		protected ReportLineGraphComponent() 
		{
			internal_construct();
		}
		protected ReportLineGraphComponent(AnalysisContext context) : base(context)
		{
			internal_construct();
		}
		public ReportLineGraphComponent(melretix.Serialization.Serializer serializer) : base(serializer)
		{
			internal_construct();
		}

		public override void Serialize(melretix.Serialization.Serializer serializer)
		{
			serializer.ExplicitStartElement("ReportLineGraphComponent");
			base.Serialize(serializer);
			// The field is replaced by whatever LineGraph the serializer returns.
			_line_graph = (LineGraph)serializer.ExplicitDataElement("LineGraph", _line_graph);
			serializer.EndElement();
		}

		#region GraphComponent
		public override melretix.Drawing.Charts.Components.GraphComponent GraphComponent
		{
			get { return _line_graph; }
		}

		/// <summary>
		/// The getter and the setter both throw.
		/// </summary>
		public override int FirstRightVisibleBar
		{
			get { throw new NotSupportedException(); }
			set { throw new NotSupportedException(); }
		}

		public override melretix.Windows.Forms.PropertyTable Properties
		{
			get 
			{
				((melretix.Windows.Forms.PropertyBag)_line_graph.Properties).Name = this.Name + " " + this.ChartBrowserCategory;
				return _line_graph.Properties; 
			}
		}
		#endregion

		/// <summary>
		/// A point is dropped if either coordinate is NaN, so the list never holds NaN X or Y
		/// values from this method.
		/// </summary>
		protected void AddDataPoint(double x, double y)
		{
			// if one of the coordinates is NaN, skip it
			if (!Double.IsNaN(x) && !Double.IsNaN(y)) 
				DataPoints.Add(new DataPoint(x, y));
		}

		public override void Calculate()
		{
			// The old points are cleared first, so each recalculation starts from an empty list
			// instead of appending to the previous run.
			DataPoints.Clear();
			base.Calculate();
		}

		#region overrides that refer to current mouse position
		/// <summary>
		/// Returns null when there are no points or no point matches x. Returns an empty collection
		/// when the matched point's Y is NaN.
		/// </summary>
		public override AxisHighlightCollection GetUpdateValues(double x)
		{
			AxisHighlightCollection axisHighlights = null;
			DataPoint dataPoint = null;
			DataPointCollection dataPoints = this._line_graph.DataPoints;

			if (dataPoints != null && dataPoints.Count > 0)
			{
				int firstIndex = 0;
				int secondIndex = dataPoints.Count - 1;

				// The search assumes the points are sorted by ascending X. Only x strictly between
				// the first and last X takes this path, and the two end values are matched exactly
				// below.
				if (x > dataPoints[firstIndex].X && x < dataPoints[secondIndex].X)
				{
					// The search narrows a bracket of two neighbouring indexes. For Xs 0, 10, 20
					// and 30 with x = 17: the middle index 1 (X 10) moves the first index to 1,
					// then the middle index 2 (X 20) moves the second index to 2, and the loop
					// stops. An exact hit sets both indexes to the middle one.
					while ((secondIndex - firstIndex) > 1)
					{
						int middleIndex = (secondIndex + firstIndex) / 2;
						double middleX = dataPoints[middleIndex].X;

						if (middleX < x)
							firstIndex = middleIndex;
						else if (middleX > x)
							secondIndex = middleIndex;
						else
							firstIndex = secondIndex = middleIndex;
					}
					// The left end of the bracket is taken, which is the point at or just below x.
					// In the example above, that is X 10.
					dataPoint = dataPoints[firstIndex];
				}
				else if (x == dataPoints[firstIndex].X)
					dataPoint = dataPoints[firstIndex];
				else if (x == dataPoints[secondIndex].X)
					dataPoint = dataPoints[secondIndex];

				if (dataPoint != null)
				{
					axisHighlights = new AxisHighlightCollection();
					// When Y is NaN, the collection is still created but left empty, so callers
					// get an empty collection rather than null.
					if (!Double.IsNaN(dataPoint.Y))
					{
						axisHighlights.Add(AxisHighlight.EmptyValue);
						axisHighlights[0].Name = this.Name;
						axisHighlights[0].Value = dataPoint.Y;
						axisHighlights[0].Enabled = true;
					}
				}
			}
			
			return axisHighlights;
		}
		#endregion 

		#region Properties
		private DataPointCollection DataPoints { get { return _line_graph.DataPoints; } }
		#endregion
	}
}
