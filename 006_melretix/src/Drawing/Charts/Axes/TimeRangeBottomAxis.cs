/*
 * Sets the visible time window from RightBorder and Scale, treated as pixels per millisecond. MaxX
 * is RightBorder in milliseconds and MinX lies DrawRect.Width / Scale milliseconds earlier. The
 * resulting pixels per millisecond go to both Scales.XScale and RealXScale. Every aggregated
 * component is then given the same MinX and MaxX.
 */
using System;
using System.Drawing;
using melretix.Drawing.Charts.Components;

namespace melretix.Drawing.Charts.Axes
{
	public class TimeRangeBottomAxis : TimeBottomAxis
	{
		DateTime right_border;
		public double Scale;
		protected double real_x_scale;

		public TimeRangeBottomAxis() : base()
		{
		}

		public TimeRangeBottomAxis( GraphComponent aggComponent ) : base( aggComponent )
		{
		}

		public TimeRangeBottomAxis( Components.Collections.GraphComponentCollection aggComponents )
			: base( aggComponents )
		{
		}

		public TimeRangeBottomAxis( GraphComponentContext aggContext ) : base( aggContext )
		{
		}

		public DateTime RightBorder
		{
			get
			{
				return this.right_border;
			}
			set
			{
				this.right_border = value;
			}
		}

		public double RealXScale
		{
			get
			{
				return real_x_scale;
			}
		}

		#region GraphComponent Members
		public override void AdjustXRanges(Graphics g)
		{
            GraphComponentContext context = ComponentContext;
			// With Scale 0 the range stays as it is, but it is still copied to aggregated
			// components below.
			if( context != null && Scale != 0.0 )
			{

				Font drawFont = new Font("Arial", 16);
				string s = this.DateTimeFormat;
				SizeF text_size = g.MeasureString( s, drawFont );

				double text_width = Math.Ceiling( (double)text_size.Width );

                TimeSpan  last =  new TimeSpan( RightBorder.Ticks );
				double right_border_ms = last.TotalMilliseconds;

				// E.g. Width 600, Scale 0.01: 600 * 10000 / 0.01 = 600000000 ticks, so the left
				// border is 60 s before the right one.
				double left_border_ms = ( new TimeSpan( RightBorder.Ticks ) -
					new TimeSpan( (long) ( context.DrawRect.Width * TimeSpan.TicksPerMillisecond / Scale ) ) ).TotalMilliseconds;


				context.MaxX = right_border_ms;
				context.MinX = left_border_ms;
				// For the example above this is 600 / 60000 = 0.01, matching Scale apart from
				// rounding in the tick conversion.
				this.real_x_scale = Scales.XScale = context.DrawRect.Width / ( context.MaxX - context.MinX );
			}

			GraphComponentContext master_context = ComponentContext;
			// Runs on every call, so components keep following this axis's range.
			for( int i = 0; i < AggregatedComponents.Count; i++ )
			{
				GraphComponent comp = AggregatedComponents[i];

				if( comp != null )
				{
					GraphComponentContext slave_context = comp.ComponentContext;
					slave_context.MaxX = master_context.MaxX;
					slave_context.MinX = master_context.MinX;
				}
			}
		}

		#endregion GraphComponent Members
	}
}
