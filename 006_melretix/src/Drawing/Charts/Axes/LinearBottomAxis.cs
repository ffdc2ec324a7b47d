/*
 * Draws a horizontal value axis along the bottom of a chart. AdjustLayout reserves a 40-pixel
 * strip below the plot area. AdjustXRanges measures the end labels and lets AxisScaleHelper choose
 * the X range, tick step and scale, then copies the settled X range into every aggregated
 * component's context so their plots line up. Draw then paints the axis line and a tick with a
 * centred label at each step from MinX to MaxX.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using melretix.Drawing.Charts.Components;

namespace melretix.Drawing.Charts.Axes
{
    public class LinearBottomAxis : XAxis
    {
        /// <summary>
        /// Its XScale holds pixels per X unit. AdjustXRanges writes it and Draw uses it to place
        /// ticks.
        /// </summary>
        protected Scale Scales;

        //the X axis division between two consecutive labels
        protected double DivisionMultiplier = 1;//1, 2, 5, 10, 20, 50, 100 etc.
        /// <summary>
        /// The X distance between consecutive ticks, chosen in AdjustXRanges and stepped through by
        /// Draw.
        /// </summary>
        protected double Division = 0;

        public LinearBottomAxis()
            : base()
        {
        }
        public LinearBottomAxis(GraphComponent aggComponent)
            : base(aggComponent)
        {
        }

        public LinearBottomAxis(melretix.Drawing.Charts.Components.Collections.GraphComponentCollection aggComponents)
            : base(aggComponents)
        {
        }

        public override void Draw(Graphics g)
        {
            Rectangle axis_rect = ComponentRectangle;
            GraphComponentContext context = ComponentContext;
            // Without a context there is no plot area to align with, so nothing is drawn, not even
            // the axis line.
            if (context == null)
                return;
            // The line spans the plot area's width rather than the strip's, at the top edge of the
            // axis strip.
            g.DrawLine(new Pen(Color.Black, 1), context.DrawRect.Left, axis_rect.Top, context.DrawRect.Right, axis_rect.Top);

            // Ticks are skipped while XScale is zero, since every tick would then fall on the left
            // edge.
            if (context != null && Scales.XScale != 0)
            {
                // Each tick is computed as MinX + index * Division rather than by repeated
                // addition, so rounding errors don't pile up across many ticks.
                int step_index = 0;
                double step_x = context.MinX;
                // Example: MinX 0, MaxX 0.3, Division 0.1. The fourth tick computes to
                // 0.30000000000000004, just above MaxX, but the tolerance of a billionth of a
                // division still admits it.
                while (step_x <= context.MaxX + Division * 1e-9)
                {
                    // A tick within that tolerance of MaxX is snapped to exactly MaxX, so the
                    // 0.30000000000000004 above becomes 0.3.
                    if (Math.Abs(step_x - context.MaxX) <= Division * 1e-9)
                        step_x = context.MaxX;
                    //get x of the visual point (based on current and min value of x)
                    double drawing_x = context.DrawRect.Left +
                        step_x * Scales.XScale - context.MinX * Scales.XScale;

                    // The exact MaxX tick is pinned to the plot's right edge, so the last tick
                    // meets the end of the axis line whatever the scale's rounding.
                    if (step_x == context.MaxX)
                        drawing_x = context.DrawRect.Right;
                    //draw the vertical lines and the labels
                    //draw the transformed marker
                    g.DrawLine(new Pen(Color.Black, 1), (float)drawing_x, (float)axis_rect.Top, (float)drawing_x, (float)(axis_rect.Top + 4));

                    // G15 prints at most 15 significant digits, which hides last-digit noise: 7 *
                    // 0.1 gives 0.7000000000000001 and prints as 0.7.
                    string s = String.Format("{0:G15}", step_x);
                    Font font = new Font("Arial", 16);
                    SolidBrush brush = new SolidBrush(Color.Black);
                    SizeF size = g.MeasureString(s, font);
                    //draw the transformed text
                    RectangleF rct = 
                        new RectangleF((float)(drawing_x - size.Width/2), 
                                       (float)(axis_rect.Top + 4 + 4), 
                                       (float)(drawing_x + size.Width / 2), 
                                        (float)(axis_rect.Top + 4 + 4 + size.Height));
                    // The label is centred under its tick by moving its left edge back half its
                    // measured width. Its top sits 8 pixels below the strip top, 4 below the
                    // tick's end.
                    g.DrawString(s, font, brush, rct.Left, rct.Top);

                    step_index++;
                    step_x = context.MinX + step_index * Division;
                }
            }
        }

        /// <summary>
        /// Takes a 40-pixel strip off the bottom and shrinks the caller's rectangle by that height.
        /// Example: (0,0,800,600) yields a strip at Y 560, height 40, and leaves 800×560 for the
        /// rest.
        /// </summary>
        public override void AdjustLayout(ref Rectangle drawRect)
        {
            Rectangle rect = drawRect;
            rect.Height = 40;
            rect.Y = drawRect.Bottom - 40;
            drawRect = new Rectangle(drawRect.Left, drawRect.Top, drawRect.Width,
                                     drawRect.Height - rect.Height);
            ComponentRectangle = rect;
        }

        public override void AdjustXRanges(Graphics g)
        {
            base.AdjustXRanges(g);
            GraphComponentContext context = ComponentContext;

            if (context != null )
            {
                Font font = new Font("Arial", 16);
                string text_max = String.Format("{0}", context.MaxX);
                string text_min = String.Format("{0}", context.MinX);
                int recommended_division_index = 0;
                // The end labels are measured in the same 16-point Arial that Draw uses, so the
                // helper knows how much width each label needs.
                SizeF maxtest = g.MeasureString(text_max, font);
                SizeF mintest = g.MeasureString(text_min, font);
                int max_size = (int)Math.Ceiling(maxtest.Width > mintest.Width ? maxtest.Width : mintest.Width);
                double max_x = context.MaxX;
                double min_x = context.MinX;
                double division_x = Division;
                double x_scale = Scales.XScale;
                // The helper works on copies passed by ref and may change the range, step, scale
                // and recommended index. The results are written back to the context and this axis
                // below.
                AxisScaleHelper.AdjustAxisDivision(ref max_x, ref min_x, context.DrawRect.Width, max_size, ref division_x, ref x_scale, ref recommended_division_index);
                context.MaxX = max_x;
                context.MinX = min_x;
                Division = division_x;
                Scales.XScale = x_scale;
            }

            // Every aggregated component gets the axis's X bounds, so their plots match the ticks
            // drawn here.
            GraphComponentContext context2 = ComponentContext;
            for (int i = 0; i < AggregatedComponents.Count; ++i)
            {
                GraphComponentContext context1 = AggregatedComponents[i].ComponentContext;
                context1.MaxX = context2.MaxX;
                context1.MinX = context2.MinX;
            }
        }

        /// <summary>
        /// Adds nothing to the base, which sets the context's DrawRect to the plot area.
        /// </summary>
        public override void FinalizeLayout( System.Drawing.Rectangle rect )
        {
            base.FinalizeLayout( rect );
        }
    }
}
