/*
 * Draws a vertical y-axis on the left edge of a 60-pixel strip taken from the right side of the
 * plot area, with a tick and a numeric label at each division from MinY up to MaxY. AdjustLayout
 * reserves the strip and shrinks the caller's drawRect. AdjustYRanges passes the context range,
 * Division and Scales.YScale through AxisScaleHelper.AdjustAxisDivision and stores the results.
 * Draw reads those stored values, so until a positive Division is set only the axis line is drawn.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using melretix.Drawing.Charts.Components;

namespace melretix.Drawing.Charts.Axes
{
	/// <summary>
	/// Summary description for LinearRightAxis.
	/// </summary>
	public class LinearRightAxis : YAxis
	{
		protected Scale		Scales;
		protected double	DivisionMultiplier;
		/// <summary>
		/// This is the step between ticks in data units, and it starts at 0, which stops Draw's
		/// tick loop.
		/// </summary>
		protected double	Division;
		public LinearRightAxis()
		{
			DivisionMultiplier = 1;
			Division = 0;
		}
		public LinearRightAxis(GraphComponent aggComponent) : base(aggComponent)
		{
			DivisionMultiplier = 1;
			Division = 0;
		}
		public override void Draw(Graphics g)
		{
			Rectangle compRect = this.ComponentRectangle ;
			GraphComponentContext context = this.ComponentContext ;
			if(context != null)
				g.DrawLine(new Pen(Color.Black, 1), compRect.Left, context.DrawRect.Top, compRect.Left, context.DrawRect.Bottom);
			if(context != null && Scales.YScale != 0 && Division > 0)
			{
				// The Division * 1e-9 slack keeps the last tick when rounding overshoots MaxY;
				// with MinY 0, Division 0.1 and MaxY 0.3, n = 3 gives 0.30000000000000004, which
				// is still accepted.
				for(int n = 0 ; context.MinY + n * Division <= context.MaxY + Division * 1e-9 ; n++)
				{
					// A value within the slack of MaxY is snapped to MaxY exactly, so the label
					// reads 0.3 rather than the rounded-up sum.
					double y = Math.Abs(context.MinY + n * Division - context.MaxY) <= Division * 1e-9 ? context.MaxY : context.MinY + n * Division;
					// The pixel row is Bottom minus (y - MinY) * YScale, truncated to an int; with
					// Bottom 400, MinY 0, YScale 2 and y 50, it is 300.
					int lineCoord = (int)(context.DrawRect.Bottom - (y * Scales.YScale - context.MinY * Scales.YScale));
					// The top tick is pinned to DrawRect.Top so that it meets the end of the axis
					// line whatever the rounding.
					if(y == context.MaxY)
						lineCoord = context.DrawRect.Top;
					using(Pen pen = new Pen(Color.Black, 1))
						g.DrawLine(pen, compRect.Left , lineCoord, compRect.Left+4, lineCoord);
					string s = string.Format("{0}", y);
					using(Font font = new Font("Arial", 16))
					using(SolidBrush brush = new SolidBrush(Color.Black))
					{
						SizeF size = g.MeasureString(s,font);
						// The label starts 8 pixels right of the axis and is centred on the tick;
						// only Left and Top are used for drawing.
						RectangleF textRect = new RectangleF(compRect.Left+4+4, (float)(lineCoord-size.Height/2), compRect.Left+4+4+size.Width, (float)(lineCoord+size.Height/2));
						g.DrawString(s,font,brush,textRect.Left, textRect.Top);
					}
				}
			}
		}

		public override void AdjustLayout(ref Rectangle drawRect)
		{
			// The rightmost 60 pixels become this axis's rectangle: a drawRect at X 0 with width
			// 500 gives the axis X 440 and width 60, and leaves drawRect 440 wide.
			Rectangle newCompRect = drawRect;
			newCompRect.X = drawRect.Right - 60 ;
			newCompRect.Width = 60;
			
			drawRect = new Rectangle(drawRect.Left, drawRect.Top, drawRect.Width - newCompRect.Width, drawRect.Height);

			this.ComponentRectangle = newCompRect ;
		}
		public override void AdjustYRanges(Graphics g)
		{
			GraphComponentContext context = this.ComponentContext ;
			if(context != null)
			{
				Font font = new Font("Arial", 16);
				string maxs = string.Format("{0}", context.MaxY);
				string mins = string.Format("{0}", context.MinY);
				int axisHeight=0;
				SizeF maxSize = g.MeasureString(maxs, font);
				SizeF minSize = g.MeasureString(mins, font);
				// The taller of the two end labels plus 4 pixels, rounded up, is the spacing given
				// to the helper; heights of 18.4 give 23.
				int labelWidth = (int)Math.Ceiling((maxSize.Height > minSize.Height) ? maxSize.Height + (float)4 : minSize.Height + (float)4 );
				double maxY = context.MaxY;
				double minY = context.MinY;
				double division = this.Division;
				double YScale = Scales.YScale;
				// Locals carry the values through the ref parameters, so the context, Division and
				// YScale change only after the helper returns.
				AxisScaleHelper.AdjustAxisDivision(ref maxY, ref minY, context.DrawRect.Height, labelWidth, ref division, ref YScale, ref axisHeight);
				context.MaxY = maxY;
				context.MinY = minY;
				this.Division = division;
				Scales.YScale = YScale;
			}
		}
	}
}
