/*
 * Draws a horizontal time axis along the top edge of its component rectangle, with a tick and
 * label at every Division step from MaxX down to MinX. X values are milliseconds counted from
 * DateTime's zero tick. AdjustLayout reserves a fixed 40-pixel strip at the bottom of the drawing
 * rectangle. AdjustXRanges does nothing here, so Scales.XScale, Division and the context's
 * MinX/MaxX must be set elsewhere before Draw produces any ticks.
 */
using System;
using System.Drawing;
using melretix.Drawing.Charts.Components;

namespace melretix.Drawing.Charts.Axes
{
	public class TimeBottomAxis : XAxis
	{
		string _format;
		
		protected Scale Scales;
		protected double DivisionMultiplier;
		/// <summary>
		/// Step between ticks in milliseconds; at its default of 0, Draw draws only the axis line.
		/// </summary>
		protected double Division;

		private void internal_construct()
		{
			DivisionMultiplier = 1.0;
			Division = 0.0;
			this._format = "hh:mm:ss";
		}

        public TimeBottomAxis() : base()
		{
			internal_construct();
		}

		public TimeBottomAxis( GraphComponent aggComponent ) : base( aggComponent )
		{
			internal_construct();
		}

		public TimeBottomAxis( Components.Collections.GraphComponentCollection aggComponents ) : base( aggComponents )
		{
			internal_construct();
		}

		public TimeBottomAxis( GraphComponentContext aggContext ) : base( aggContext )
		{
			internal_construct();

		}

		#region GraphComponent Members
		public override void Draw(System.Drawing.Graphics g)
		{
			Rectangle axis_rect = ComponentRectangle;			
			GraphComponentContext axis_context = ComponentContext;
			if( axis_context == null )
				return;

            // Рисуем ось
			g.DrawLine( new Pen( Color.Black, 1.0f ),
				axis_context.DrawRect.Left,
                axis_rect.Top,
				axis_context.DrawRect.Right,
				axis_rect.Top );

			// Division must be positive or the loop would never pass MinX; a zero XScale would
			// stack every tick on one spot.
			if( axis_context != null && Scales.XScale != 0.0 && Division > 0.0 )
			{
				for( double i = axis_context.MaxX; i >= axis_context.MinX; i -= Division )
				{
					// Maps milliseconds to pixels, e.g. Left 10, XScale 0.5, MinX 1000, i 1200
					// gives x = 10 + 600 - 500 = 110.
					double x = axis_context.DrawRect.Left + i * Scales.XScale
						- axis_context.MinX * Scales.XScale;//offset

					// Snaps only when stepping back from MaxX lands exactly on MinX.
					if( i == axis_context.MinX )
					{
						x = axis_context.DrawRect.Left;
					}

					g.DrawLine( new Pen( Color.Black, 1.0f ),
						(float) x,
						(float) axis_rect.Top,
						(float) x,
						(float) ( axis_rect.Top + 4 ) );

					DateTime t = new DateTime();
					// Turns milliseconds into DateTime ticks, e.g. 5400000 ms formats as
					// "01:30:00" with the default format.
					t = new DateTime( (long) i * TimeSpan.TicksPerMillisecond );
					string s;
					s = string.Format( "{0}", t.ToString( this.DateTimeFormat ) );

					Font drawFont = new Font("Arial", 16);
					SolidBrush drawBrush = new SolidBrush( Color.Black );
					
					SizeF text_size = g.MeasureString( s, drawFont );

					RectangleF r = new RectangleF( (float) ( x - text_size.Width / 2.0f ),
						(float) ( axis_rect.Top + 4 + 4 ),
						(float) ( x + text_size.Width / 2 ),
						(float) ( axis_rect.Top + 4 + 4 + text_size.Height ) );

					g.DrawString( s, drawFont, drawBrush, r.Left, r.Top );
				}
			}
		}

		public override void AdjustLayout(ref System.Drawing.Rectangle drawRect)
		{
			Rectangle axis_rect = drawRect;

			// The plot area shrinks by the same 40 pixels, so the axis line drawn at axis_rect.Top
			// sits on the plot's bottom edge.
			axis_rect.Height = 40;
			axis_rect.Y = drawRect.Bottom - 40;

			drawRect = new Rectangle( drawRect.Left, drawRect.Top,
				drawRect.Width, drawRect.Height - axis_rect.Height );

			ComponentRectangle = axis_rect;
		}

		/// <summary>
		/// Leaves the context's X range unchanged.
		/// </summary>
		public override void AdjustXRanges(Graphics g)
		{
		}

		#endregion GraphComponent Members

		public string DateTimeFormat
		{
			get
			{
				return this._format;
			}
			set
			{
				this._format = value;
			}
		}
	}
}
