using melretix.Serialization;
using melretix.Windows.Forms;

namespace talmeZa.Analysis.Indicators
{
	/// <summary>
	/// A line indicator whose Calculate may write or append values itself through SetValue and
	/// AddValue.
	/// </summary>
	public abstract class UnrestrictedLineIndicator : LineIndicator
	{
		protected UnrestrictedLineIndicator()
			: base()
		{ }

		protected UnrestrictedLineIndicator(AnalysisContext context)
			: base(context)
		{ }

		public UnrestrictedLineIndicator(Serializer serializer)
			: base(serializer)
		{ }

		/// <summary>
		/// These flags tell Calculate which entry point is running; exactly one of them is true
		/// while the base method runs.
		/// </summary>
		bool _update_value = false;
		bool _add_new_value = false;

		/// <summary>
		/// Event handler for the AddNewValue event.  This method is to perform any
		/// bar-related analysis work (such as incrementing foobars) and then to call
		/// the appropriate Calculate method.  OnCalculated, invalid results should be
		/// set to double.Nan
		/// </summary>
		public override void PerformAddNewValue(AnalysisTechniqueContext context)
		{
			_update_value = false;
			_add_new_value = true;
			base.PerformAddNewValue(context);
		}

		public override void PerformUpdateValue(AnalysisTechniqueContext context, int barsBack)
		{
			_update_value = true;
			_add_new_value = false;
			base.PerformUpdateValue(context, barsBack);
		}

		/// <summary>
		/// barsBack 0 targets the newest stored value; NaN is ignored, matching the base class.
		/// </summary>
		protected void SetValue(int barsBack, double value)
		{
			if (!double.IsNaN(value))
				TimeSeries[TimeSeries.Count - 1 - barsBack] = value;
		}

		/// <summary>
		/// Appends a value keyed by the given bar's number; NaN values are skipped, so no gap entry
		/// is stored.
		/// </summary>
		protected void AddValue(Data.Bar bar, double value)
		{
			if (!double.IsNaN(value))
				TimeSeries.AddToEnd(((Data.IBarModifier)bar).BarNumber, value);
		}

		protected bool UpdateValue
		{ get { return _update_value; } }

		protected bool AddNewValue
		{ get { return _add_new_value; } }

		protected int ValuesCount
		{ get { return TimeSeries.Count; } }
	}
}
