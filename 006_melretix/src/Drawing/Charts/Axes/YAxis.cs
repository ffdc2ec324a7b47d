/*
 * Base for y-axis decorators: an axis cannot be selected, is drawn in the second pass with its
 * background erased, reports no ViewRange unless a subclass overrides it, and owns its own
 * GridTicks collection.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using melretix.Drawing.Charts.Axes.Collections;
using melretix.Drawing.Charts.Components;
namespace melretix.Drawing.Charts.Axes
{
	/// <summary>
	/// Summary description for YAxis.
	/// </summary>
	public class YAxis : GraphComponentDecorator
	{
		public YAxis()
		{
		}
		public YAxis(GraphComponent aggComponent) : base(aggComponent){}
		public YAxis(GraphComponentContext aggContext) : base(aggContext){}

		public override bool CanBeSelected
		{
			get{return false; }
		}
		public override bool DrawInSecondPass
		{
			get {return true;}
		}
		public override bool NeedToEraseBackground
		{
			get {return true;}
		}
		public virtual ViewRange ViewRange
		{
			get{return null;}
		}
		public GridTickCollection GridTicks = new GridTickCollection();
	}
}
