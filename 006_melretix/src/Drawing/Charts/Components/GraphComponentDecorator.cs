using System.Windows.Forms;

namespace melretix.Drawing.Charts.Components
{
	/// <summary>
	/// Summary description for GraphComponentDecorator.
	/// </summary>
	public class GraphComponentDecorator : GraphComponent
	{
			public GraphComponentDecorator() 
			{
			}
			public GraphComponentDecorator(GraphComponent aggComponent) : base ((GraphComponentContext)null)
			{
				_aggregated_context = aggComponent.ComponentContext;
			}
			public GraphComponentDecorator(GraphComponentContext aggContext) : base ((GraphComponentContext)null)
			{
				_aggregated_context = aggContext;
			}
			private	GraphComponentContext	_aggregated_context;
			protected GraphComponentContext UserDefinedContext;

			/// <summary>
			/// Order of precedence: the user-defined context, then the base context, then the
			/// aggregated context.
			/// </summary>
			public override GraphComponentContext ComponentContext
			{
				get
				{
					if(this.UserDefinedContext == null)//if we do not have a user defined context
						if(base.ComponentContext != null)
							return base.ComponentContext;
						else
							return this._aggregated_context;
					else //if we have a user defined context return it
						return this.UserDefinedContext;
				}
				set
				{
					// If a user-defined context is present, the getter keeps returning it, so this
					// setter has no visible effect.
					if((object)value != (object)this.ComponentContext)
					{
						this._aggregated_context = value;
						// Clearing the base context lets the newly stored aggregated context show
						// through the getter.
						base.ComponentContext = null;
					}
				}
			}
			/// <summary>
			///		Initializes the range ( MinX, MaxX, MinY and MaxY)
			/// </summary>
			/// <param name="resetYRanges">
			///		If true, all Y ranges will be reset
			/// </param>
			public override void InitRanges(bool resetYRanges)
			{
				base.InitRanges (resetYRanges); //initialize the base ranges

				if(UserDefinedContext!=null)
				{
					// Infinite starting values let the first data point become both the minimum
					// and the maximum.
					UserDefinedContext.MaxX = double.NegativeInfinity;
					UserDefinedContext.MinX = double.PositiveInfinity;
                
					// X is always reset, but Y is reset only when asked, so callers can keep a
					// fixed Y range.
					if(resetYRanges)
					{
						UserDefinedContext.MaxY = double.NegativeInfinity;
						UserDefinedContext.MinY = double.PositiveInfinity;
					}
				}
			}
	}
}
