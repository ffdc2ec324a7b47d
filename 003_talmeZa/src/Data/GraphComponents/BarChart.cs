/*
 * Draws price bars on a chart. BarMarkerStyle holds the bar type, pens, brushes and line width.
 * Each BarMarker converts one bar's prices into pixel positions through context.GetY when it is
 * constructed. Draw then renders those cached positions as a candlestick, an OHLC or HLC bar, a
 * dot at the close, or a line segment to the previous marker.
 */
using System;
using System.Drawing;

using melretix;
using melretix.Collections.Generic;
using melretix.Threading;
using talmeZa.Data;
using melretix.Drawing.Charts.Components;
using talmeZa.Data.Collections;

namespace talmeZa.Data.GraphComponents
{
	internal class BarMarkerStyle : MarkerStyle
	{
		public BarGraph.BarTypes BarType;
		public bool Border;
		public int LineWidth;
		public Color LineColor;
		public Brush BarBrush;
		public Pen BarPen;
		public Pen DotPen;
		public Brush DotBrush;

		/// <summary>
		/// Leaves every pen and brush null, so Draw needs them assigned before use.
		/// </summary>
		public BarMarkerStyle() : base(null)
		{

		}


		public BarMarkerStyle(Pen linePen, BarGraph.BarTypes barType, bool border, int lineWidth, Color lineColor, Brush barBrush, Pen barPen, Pen dotPen, Brush dotBrush) : base(linePen)
		{
			BarType = barType;
			Border  = border;
			LineWidth = lineWidth;
			LineColor = lineColor;
			BarBrush = barBrush;
			BarPen = barPen;
			DotPen = dotPen;
			DotBrush = dotBrush;
		}
	}



	internal class BarMarker : Marker
	{
		public BarMarker(GraphComponentContext context, Bar bar, double barWidth, BarMarkerStyle barStyle) : base(context, bar.X, bar.Y, barStyle)
		{
			BarStyle = barStyle;

			// Classifies the bar: close above open is rising, equal is a cross (doji), and close
			// below open is Negative. For example, open 10 and close 12 gives neither Cross nor
			// Negative.
			if( bar.Close > bar.Open )
			{
				Cross    = false;
				Negative = false;
			}
			else if( bar.Open == bar.Close )
			{
				Cross    = true;
				Negative = false;
			}
			else
			{
				Cross    = false;
				Negative = true;
			}
			double max_open_close;
			double min_open_close;
			// The body spans the larger and the smaller of open and close, whichever way the bar
			// moved.
			if( bar.Open >= bar.Close )
			{
				max_open_close = bar.Open;
				min_open_close = bar.Close;
			}
			else
			{
				max_open_close = bar.Close;
				min_open_close = bar.Open;
			}
			bar_center = X;
			// Example: centre 100 and barWidth 7 give left Floor(96.5) = 96 and right
			// Ceiling(103.5) = 104, so rounding always widens the bar.
			bar_left = (int)Math.Floor(bar_center - barWidth/2);
			bar_right = (int)Math.Ceiling(bar_center + barWidth/2);
			bar_top = (int)context.GetY(max_open_close);
			bar_bottom = (int)context.GetY(min_open_close);
			bar_hi = (int)context.GetY(bar.High);
			bar_low = (int)context.GetY(bar.Low);
			bar_close = (int)context.GetY(bar.Close);
			// With a border, the size is right minus left (8 in the example above). GDI+ outlines
			// extend one pixel past width and height, so the stroked border reaches bar_right.
			// Without a border, the fill alone gets the extra pixel (9).
			BarRect = new Rectangle(bar_left, bar_top, (barStyle.Border) ? bar_right - bar_left : bar_right - bar_left+1,
			(barStyle.Border) ? bar_bottom - bar_top : bar_bottom - bar_top+1);		
		}

		private BarMarkerStyle BarStyle;

		private Rectangle BarRect;
 
		private int bar_center;
		private int bar_low;
		private int bar_hi;
		private int bar_close;
		private int bar_left;
		private int bar_right;
		private int bar_top;
		private int bar_bottom;

		private bool Cross;
		private bool Negative;

		#region Marker - Draw

		public override void Draw( Graphics g )
		{
			BarGraph.BarTypes barType = this.BarStyle.BarType;
			if( barType == BarGraph.BarTypes.Candlestick )
			{
				g.DrawLine(BarStyle.LinePen, bar_center, bar_low, bar_center, bar_hi);
				g.FillRectangle(BarStyle.BarBrush, BarRect.X, BarRect.Y, BarRect.Width, BarRect.Height);
				if(Cross)
				{
					g.DrawLine(BarStyle.BarPen, bar_left, bar_top, bar_right, bar_bottom);
				}
				// Outlines are skipped on bodies narrower than 3 pixels.
				if( BarRect.Width >= 3 && BarStyle.Border)
				{
					g.DrawRectangle(BarStyle.LinePen, BarRect);
				}
			}
			else if(barType == BarGraph.BarTypes.OHLCBar || barType == BarGraph.BarTypes.HLCBar)
			{
				// The vertical high-low line is always drawn. The right tick marks the close and
				// the left tick marks the open. A falling bar's close is its minimum, at
				// bar_bottom; a rising bar's close is at bar_top. HLCBar omits the open tick.
				g.DrawLine(BarStyle.BarPen, bar_center, bar_low, bar_center, bar_hi);
				if(!Cross)
				{
					if(Negative)
					{
						// LineWidth/2 is integer division: width 3 starts the tick at bar_center -
						// 1, so it meets the vertical line's thickness.
						g.DrawLine(BarStyle.BarPen, (int)Math.Floor( (float)bar_center - (BarStyle.LineWidth/2) ), bar_bottom, bar_right, bar_bottom);
						if(barType == BarGraph.BarTypes.OHLCBar)
						{
							if(BarStyle.LineWidth == 1)
							{
								g.DrawLine(BarStyle.BarPen, bar_center, bar_top, bar_left, bar_top);
							}
							else
							{
								// The open tick starts right of the vertical line, so it does not
								// overdraw it. With width 3, Ceiling(centre + 1.5) is centre + 2.
								g.DrawLine(BarStyle.BarPen, (int)Math.Ceiling( (float)bar_center + (float)BarStyle.LineWidth /2), bar_top, bar_left, bar_top);
							}
						}
					}
					else
					{
						g.DrawLine(BarStyle.BarPen, (int)Math.Floor( (float)bar_center - (BarStyle.LineWidth/2) ) , bar_top, bar_right, bar_top);
						if(BarStyle.BarType == BarGraph.BarTypes.OHLCBar)
						{
							if(BarStyle.LineWidth == 1)
							{
								g.DrawLine(BarStyle.BarPen, bar_center, bar_bottom, bar_left, bar_bottom);
							}
							else
							{
								g.DrawLine(BarStyle.BarPen, (int)Math.Ceiling( (float)bar_center + (float)BarStyle.LineWidth/2), bar_bottom, bar_left, bar_bottom);
							}
						}
					}
				}
				else
				{
					// For a cross, open equals close, so bar_top equals bar_bottom and these
					// diagonal-looking calls draw horizontal ticks. The OHLC form spans left to
					// right across the centre.
					g.DrawLine(BarStyle.BarPen, bar_center, bar_top, bar_right, bar_bottom);
					if(barType == BarGraph.BarTypes.OHLCBar)
					{
						g.DrawLine(BarStyle.BarPen, bar_left, bar_top, bar_right, bar_bottom);
					}
				}
			}
			else if(barType == BarGraph.BarTypes.DotOnClose)
			{
				// The ellipse's top-left corner sits at the close point, so the dot of diameter
				// LineWidth lies right of and below it.
				g.DrawArc(BarStyle.DotPen, bar_center, bar_close, BarStyle.LineWidth, BarStyle.LineWidth, 0, 360);
				g.FillEllipse(BarStyle.DotBrush, bar_center, bar_close, BarStyle.LineWidth, BarStyle.LineWidth);
			}
			else
			{
				// Line style joins each close to the previous marker. The first marker has no
				// predecessor and draws nothing.
				if( PreviousMarker != null )
				{
					g.DrawLine(BarStyle.LinePen, bar_center, bar_close, PreviousMarker.X, PreviousMarker.Y);
				}
			}
		}

		#endregion Marker - Draw
	}
}
