/*
 * Lets histogram subclasses write series points themselves. Each entry point sets one flag so
 * Calculate can tell a new bar from an update, then hands off to the base class; SetValue and
 * AddValue write straight into the series and ignore NaN.
 */
using System;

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
	public abstract class UnrestrictedHistogramIndicator : HistogramIndicator
	{
		private bool _update_value;
		private bool _add_new_value;

		#region Indicator methods

		/// <summary>
		/// Default constructor.
		/// </summary>
		protected UnrestrictedHistogramIndicator() : base()
		{
		}

		protected UnrestrictedHistogramIndicator(AnalysisContext context) : base(context)
		{
		}

		/// <summary>
		/// Constructor needed for serialization.
		/// </summary>
		/// <param name="serializer"></param>
		public UnrestrictedHistogramIndicator(melretix.Serialization.Serializer serializer) : base(serializer)
		{
		}

		/// <summary>
		/// Check base.PerformAddNewValue.
		/// </summary>
		/// <param name="context"></param>
		public override void PerformAddNewValue(AnalysisTechniqueContext context)
		{
			// Set before the base call because Calculate runs inside it and reads these flags
			// through UpdateValue and AddNewValue.
			_update_value = false;
			_add_new_value = true;

			base.PerformAddNewValue(context);
		}

		/// <summary>
		/// Check base.PerformUpdateValue.
		/// </summary>
		/// <param name="context"></param>
		/// <param name="barsBack"></param>
		public override void PerformUpdateValue(AnalysisTechniqueContext context, int barsBack)
		{
			_update_value = true;
			_add_new_value = false;

			base.PerformUpdateValue(context, barsBack);
		}

		/// <summary>
		/// Counts back from the newest point, so barsBack 0 rewrites the last one. The base class
		/// still stores Value after Calculate, so leaving Value NaN avoids a second write.
		/// </summary>
		protected void SetValue(int barsBack, double value)
		{
			if (!double.IsNaN(value))
			{
				TimeSeries[TimeSeries.Count - 1 - barsBack] = value;
			}
		}

		/// <summary>
		/// Appends keyed by the given bar's number; as with SetValue, a non-NaN Value still gets
		/// its own write from the base class.
		/// </summary>
		protected void AddValue(Bar bar, double value)
		{
			if (!double.IsNaN(value))
			{
				TimeSeries.AddToEnd(((IBarModifier)bar).BarNumber, value);
			}
		}

		#endregion

		protected bool UpdateValue
		{
			get
			{
				return _update_value;
			}
		}

		protected bool AddNewValue
		{
			get
			{
				return _add_new_value;
			}
		}

		/// <summary>
		/// Counts stored points only; NaN results were never added.
		/// </summary>
		protected int ValuesCount
		{
			get
			{
				return TimeSeries.Count;
			}
		}
	}
}
