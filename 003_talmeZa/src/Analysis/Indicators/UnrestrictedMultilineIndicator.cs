/*
 * Base for multiline indicators whose derived code writes a whole per-bar plot collection into the
 * indicator's plot data at once. PerformAddNewValue and PerformUpdateValue set flags before
 * calling the base, so derived code can read AddNewValue or UpdateValue during that call. It then
 * either appends with AddValue or overwrites a bar counted back from the newest with SetValue.
 * Plot data is always reached through the IMultilineIndicatorModifier view of this same object.
 */
using System;
using melretix.Drawing.Charts.Components;
using melretix.Drawing.Charts.Components.Collections;
using melretix.Serialization;

namespace talmeZa.Analysis.Indicators {
	public abstract class UnrestrictedMultilineIndicator : MultilineIndicator {
		/// <summary>
		/// A reference to this object, seen through the modifier interface. Each of the three
		/// constructors sets it through internal_construct.
		/// </summary>
		IMultilineIndicatorModifier indicator_modifier;

		bool _update_value;

		bool _add_new_value;

		void internal_construct()
		{
			indicator_modifier = this;
		}
		
		protected UnrestrictedMultilineIndicator() {
			internal_construct();
		}

		protected UnrestrictedMultilineIndicator(AnalysisContext context)
			: base( context ) 
		{
			internal_construct();
		}

		public UnrestrictedMultilineIndicator(Serializer serializer)
			: base( serializer ) 
		{
			internal_construct();
		}

		public override void PerformAddNewValue( AnalysisTechniqueContext context )
		{
			// The flags are set before the base call because derived calculation code reads them
			// during it.
			_update_value = false;
			_add_new_value = true;

			base.PerformAddNewValue( context );
		}

		public override void PerformUpdateValue( AnalysisTechniqueContext context, int barsBack )
		{
			_update_value = true;
			_add_new_value = false;

			base.PerformUpdateValue( context, barsBack );
		}

		protected BarXColorValueCollection CreatePlot( int barsBack)
		{
			// The collection is tied to the bar barsBack bars back in the current context.
			BarXColorValueCollection plot = new BarXColorValueCollection( Context.Bars[ barsBack ] );

			return plot;
		}

		protected BarXColorValueCollection CreatePlot()
		{
			return CreatePlot(0);
		}
		
		protected void SetValue( int barsBack, BarXColorValueCollection plot )
		{
			if( plot != null )
			{
				if( Plot.Count > InitialPlotsSettings.Count )
					throw new ApplicationException( "MultiLine Indicator doesn't contain " + Plot.Count + " plots." );

				// The index counts back from the newest entry: with 10 entries, a barsBack of 0
				// writes index 9 and a barsBack of 2 writes index 7.
				indicator_modifier.PlotData[ indicator_modifier.PlotData.Count - 1 - barsBack ] = plot;
			}
		}

		protected void AddValue( BarXColorValueCollection plot )
		{
			if( plot != null )
			{
				if( plot.Count > InitialPlotsSettings.Count )
					throw new ApplicationException( "MultiLine Indicator doesn't contain " + Plot.Count + " plots." );

				// A null plot is skipped, so no entry is appended for that bar.
				indicator_modifier.PlotData.Add( plot );
			}
		}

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

		protected int ValuesCount
		{
			get
			{
				// Counts the stored per-bar plot collections, not the plots inside one of them.
				return indicator_modifier.PlotData.Count;
			}
		}
	}
}
