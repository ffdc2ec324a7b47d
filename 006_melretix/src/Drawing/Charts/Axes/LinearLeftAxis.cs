/*
 * Provides a fixed 60-pixel vertical value axis on the left side of the plot. AdjustLayout cuts
 * that strip off the left of the draw rectangle. AdjustYRanges measures the range labels and lets
 * AxisScaleHelper adjust the context's MinY and MaxY, the tick step and the scale. Draw then
 * renders the axis line, the ticks and the labels. Draw shows only the line until AdjustYRanges
 * has produced a positive Division and a non-zero YScale.
 */
using System;
using System.Drawing;
using System.Drawing.Design;

using melretix.Drawing.Charts.Components;

namespace melretix.Drawing.Charts.Axes
{
	/// <summary>
	/// Summary description for LinearLeftAxis.
	/// </summary>
	public class LinearLeftAxis : YAxis
	{
		/// <summary>
		/// YScale holds pixels per value unit and is written by AdjustYRanges.
		/// </summary>
		protected Scale Scales;

		/// <summary>
		/// Множитель для автоматического калькулятора делений
		/// </summary>
		protected double DivisionMultiplier;

		/// <summary>
		/// Десткритное деление, равное 0,10, 50,100 и т.д
		/// </summary>
		protected double Division;

		#region constructors
		public LinearLeftAxis() : base() { InternalConstruct(); }
		public LinearLeftAxis (GraphComponent aggComponent) : base (aggComponent) { InternalConstruct(); }

		/// <summary>
		/// Вызывается когда вызывается любой из конструкторов
		/// </summary>
		private void InternalConstruct()
		{
			DivisionMultiplier = 1.0;
			// Zero suppresses ticks in Draw until AdjustYRanges sets a step.
			Division = 0.0;
		}
		#endregion
		#region drawing routine
		/// <summary>
		/// Рисования устуктуры графа
		/// </summary>
		public override void Draw(Graphics g)
		{
			Rectangle rect = ComponentRectangle;
			GraphComponentContext c = ComponentContext;
			if (c == null)
				return;
			g.DrawLine(new Pen(Color.Black, 1), rect.Right, c.DrawRect.Top, rect.Right, c.DrawRect.Bottom);

			if ((c != null) && (Scales.YScale != 0) && (Division > 0))
			{
				// The tolerance of Division * 1e-9 keeps the last tick despite floating-point
				// drift. With MinY 0, MaxY 1 and step 0.1, n = 10 gives about 0.9999999999, which
				// still passes and is then snapped to MaxY.
				for (int n = 0; c.MinY + n * Division <= c.MaxY + Division * 1e-9; n++)
				{
					double i = Math.Abs(c.MinY + n * Division - c.MaxY) <= Division * 1e-9 ? c.MaxY : c.MinY + n * Division;
					// Pixel y is Bottom - (i - MinY) * YScale. For example, with Bottom 300, MinY
					// 0, YScale 2 and i = 50, y is 200.
					double j = c.DrawRect.Bottom - (i * Scales.YScale - c.MinY * Scales.YScale);
					// The top tick is pinned exactly to DrawRect.Top, so rounding cannot push it
					// off the plot.
					if (i == c.MaxY)
					{
						j = c.DrawRect.Top;
					}
					using (Pen tickPen = new Pen(Color.Black, 1))
						g.DrawLine(tickPen, rect.Right - 4, (float)j, rect.Right, (float)j);
					string val = String.Format("{0}", i);
					using (Font fnt = new Font("Arial", 16))
					using (SolidBrush strBrush = new SolidBrush(Color.Black))
					{
						SizeF size = g.MeasureString(val, fnt);
						// Only Left and Top are used. The label's right edge sits 8 px left of the
						// axis line (4 px tick plus 4 px gap) and is centred on the tick.
						RectangleF strRect = new RectangleF(rect.Right - 4 - 4 - size.Width, (float)(j - size.Height / 2), rect.Right - 4 - 4, (float)(j + size.Height / 2));
						g.DrawString(val, fnt, strBrush, strRect.Left, strRect.Top);
					}
				}
			}
		}
		#endregion

		#region AdjustLayout()
		public override void AdjustLayout (ref Rectangle drawRect)
		{
			Rectangle r = drawRect;
			r.Width = 60;
			drawRect = new Rectangle(drawRect.Left + r.Width, drawRect.Top, drawRect.Width - r.Width, drawRect.Height);
			ComponentRectangle = r;
		}
		#endregion
		#region AdjustYRanges()
		public override void AdjustYRanges (System.Drawing.Graphics g)
		{
			GraphComponentContext c = this.ComponentContext;
			if (c != null)
			{
				// Measured with the same Arial 16 that Draw uses, so the step leaves room for each
				// label's height plus 4 px.
				Font fnt = new Font("Arial", 16);
				string max = String.Format("{0}", c.MaxY);
				string min = String.Format("{0}", c.MinY);
				int _division_multiplier = 0;
				SizeF mr = g.MeasureString(max, fnt);
				SizeF mm = g.MeasureString(min, fnt);
				// высота максимального элемента определяет и высоту минимального
				int divHeight = (int)Math.Ceiling((mr.Height > mm.Height) ? mr.Height + 4 : mm.Height + 4);

				double rmax = c.MaxY;
				double rmin = c.MinY;
				double rdivision = Division;
				double rYScale = Scales.YScale;

				// Properties cannot be passed by ref, so the values go through locals and are
				// written back afterwards. The multiplier local starts at 0 and its result is not
				// kept.
				AxisScaleHelper.AdjustAxisDivision(ref
					rmax, ref rmin, c.DrawRect.Height, divHeight, ref rdivision,
					ref rYScale, ref _division_multiplier
				);

				c.MaxY = rmax;
				c.MinY = rmin;
				this.Division = rdivision;
				this.Scales.YScale = rYScale;
			}
		}

		#endregion

	}
}
