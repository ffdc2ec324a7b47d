/*
 * A chart component for the x axis that carries its own GridTickCollection. Through fixed property
 * overrides it tells the drawing code that it cannot be selected, draws in the second pass and
 * needs its background erased.
 */
using melretix;
using melretix.Collections.Generic;
using melretix.Drawing.Charts.Axes;
using melretix.Drawing.Charts.Axes.Collections;
using melretix.Drawing.Charts.Components;
using melretix.Drawing.Charts.Components.Collections;



namespace melretix.Drawing.Charts.Axes
{
	/// <summary>
	/// A graphical component responsible for drawing the x axis.
	/// </summary>
	public class XAxis : GraphComponentWithCombiningContext
	{
		/// <summary>
		/// Initialised empty for every axis instance. As a public field, callers can replace it or
		/// subscribe to its events.
		/// </summary>
		public GridTickCollection GridTicks = new GridTickCollection();

		public XAxis() {}
		/// <summary>
		/// The constructors only pass their argument on to GraphComponentWithCombiningContext.
		/// </summary>
		public XAxis(GraphComponent aggComponent) : base(aggComponent) {}
		public XAxis(GraphComponentCollection aggComponents) : base(aggComponents) {}
		public XAxis(GraphComponentContext aggContext) : base(aggContext) {}

		public override bool CanBeSelected 
		{
			get 
			{ 
				return false; 
			}
		}

		public override bool DrawInSecondPass 
		{
			get {
				return true;
			}
		}

		public override bool NeedToEraseBackground 
		{
			get {
				return true;
			}
		}
	}
}
