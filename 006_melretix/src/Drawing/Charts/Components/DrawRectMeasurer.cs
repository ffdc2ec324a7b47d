using System.Drawing;

using melretix;
using melretix.Drawing.Charts;
using melretix.Collections.Generic;



namespace melretix.Drawing.Charts.Components
{
	/// <summary>
	/// DrawRectMeasurer sets and the DrawRect of the GraphContext.
	/// </summary>
	public class DrawRectMeasurer : GraphComponent  
	{
		/// <summary>
		/// The base layout runs first, so the stored DrawRect is the rectangle after the base
		/// adjustment.
		/// </summary>
		public override void AdjustLayout(ref System.Drawing.Rectangle drawRect) 
		{
			base.AdjustLayout(ref drawRect);
			GraphComponentContext context = ComponentContext;
			// Without a context the adjusted rectangle is only handed back through the ref
			// parameter.
			if (context != null) {
				context.DrawRect = drawRect;
			}
		}
	}
}
