/*
 * Builds a chart through nested scopes. Each Start pushes a frame holding a context and X/Y axes,
 * Add attaches components using the top frame's context, and End pops the frame. Start and End
 * calls must pair, and an extra End throws. Axes passed to Start are bound to the context and
 * added to the chart. Add registers each component with every X axis on the stack, so outer axes
 * also set the X range of components added in nested scopes.
 */
using melretix.Drawing.Charts.Axes;
using melretix.Drawing.Charts.Components;
using melretix.Drawing.Charts.Components.Collections;
using melretix.Drawing.Charts.Collections;

namespace melretix.Drawing.Charts
{
	/// <summary>
	/// Summary description for ChartBuilder.
	/// </summary>
	public class ChartBuilder
	{
		public Chart UnderlyingChart;
		/// <summary>
		/// The last item is the top of the stack.
		/// </summary>
		AxesAndContextCollection _axes_and_contexts_stack = new AxesAndContextCollection();
		
		public ChartBuilder( Chart chart )
		{
            UnderlyingChart = chart;
		}

		public GraphComponent Add( GraphComponent graphComponent )
		{
			UnderlyingChart.Add( graphComponent );

			graphComponent.Fast = UnderlyingChart.Fast;
			graphComponent.ComponentContext = CurrentContext;
			// BackColor is written to the context object itself, so every component sharing that
			// context gets the chart's color.
			graphComponent.ComponentContext.BackColor = UnderlyingChart.BackColor;
			// Walks from the innermost frame outwards, skipping frames that have no X axis.
			for( int i = _axes_and_contexts_stack.Count - 1; i >= 0; i-- )
			{
				XAxis x_axis = _axes_and_contexts_stack[ i ].XAxis;
				if( x_axis != null )
				{
					x_axis.AggregatedGraphComponents.Add( graphComponent );
				}
			}

			return graphComponent;
		}

		public GraphComponent[] Add( GraphComponent[] graphComponents )
		{
			for( int i = 0; i < graphComponents.Length; i++ )
			{
				Add( graphComponents[ i ] );
			}
			return graphComponents;
		}

		public GraphComponentCollection Add( GraphComponentCollection graphComponents )
		{
			for( int i = 0; i < graphComponents.Count; i++ )
			{
				Add( graphComponents[ i ] );
			}
			return graphComponents;
		}

		/// <summary>
		/// The new frame keeps the current axes and changes only the context.
		/// </summary>
		public void Start( GraphComponentContext context )
		{
			_axes_and_contexts_stack.Add(
				new AxesAndContext(
					context, this.CurrentXAxis, this.CurrentYAxis ) );	
		}

		public void Start()
		{
			Start( CurrentContext );	

		}

		public XAxis Start( GraphComponentContext context, XAxis xAxis )
		{
			_axes_and_contexts_stack.Add(
				new AxesAndContext(
					context, xAxis, this.CurrentYAxis ) );
			xAxis.ComponentContext = context;
			this.UnderlyingChart.Add( xAxis );

			GraphComponentWithCombiningContext g_combined_component = xAxis;
			if( g_combined_component != null ) 
			{ 
				// Clearing drops components registered earlier, so a reused axis aggregates only
				// components added under this frame or frames nested in it.
				g_combined_component.AggregatedGraphComponents.Clear(); 
			}

			return xAxis;
		}
        
		public XAxis Start( XAxis xAxis )
		{
			return Start( CurrentContext, xAxis );	
		}

		public YAxis Start( GraphComponentContext context, YAxis yAxis )
		{
		    // Y axes get no aggregated components, since Add registers components only with X
		    // axes.
		    _axes_and_contexts_stack.Add(
				new AxesAndContext(
					context, this.CurrentXAxis, yAxis ) );
			yAxis.ComponentContext = context;
			this.UnderlyingChart.Add( yAxis );
			return yAxis;
		}

		public YAxis Start( YAxis yAxis )
		{
			return Start( CurrentContext, yAxis );	
		}


		public void Start( GraphComponentContext context, XAxis xAxis, YAxis yAxis )
		{
			_axes_and_contexts_stack.Add(
				new AxesAndContext(
					context, xAxis, yAxis ) );
			xAxis.ComponentContext = context;
			yAxis.ComponentContext = context;
			this.UnderlyingChart.Add( xAxis );
			this.UnderlyingChart.Add( yAxis );

			GraphComponentWithCombiningContext g_combined_component = xAxis;
			if( g_combined_component != null ) 
			{ 
				g_combined_component.AggregatedGraphComponents.Clear(); 
			}
		}

		public void Start( XAxis xAxis, YAxis yAxis )
		{
			Start( CurrentContext, xAxis, yAxis );
		}

		public void End()
		{
            if( _axes_and_contexts_stack.Count > 0 )
			{
				_axes_and_contexts_stack.RemoveAt( _axes_and_contexts_stack.Count - 1 );
			}
			else
			{
				// Signals more End() calls than Start() calls.
				throw new System.Exception( "Excess End() call during Chart Building" );
			}
		}

        protected XAxis CurrentXAxis
		{
			get
			{
				return _axes_and_contexts_stack.Count > 0 ? 
                 _axes_and_contexts_stack[ _axes_and_contexts_stack.Count - 1 ].XAxis : null;
			}
		}


		protected YAxis CurrentYAxis
		{
			get
			{
				return _axes_and_contexts_stack.Count > 0 ? 
				_axes_and_contexts_stack[ _axes_and_contexts_stack.Count - 1 ].YAxis : null;
			}
		}

		protected GraphComponentContext CurrentContext
		{
			get
			{
				// With an empty stack each read makes a new context, so components added outside
				// any Start do not share one.
				return _axes_and_contexts_stack.Count > 0 ? 
				( this._axes_and_contexts_stack[ _axes_and_contexts_stack.Count - 1 ].Context ) : 
					new GraphComponentContext();
			}
		}
    
	}
}
