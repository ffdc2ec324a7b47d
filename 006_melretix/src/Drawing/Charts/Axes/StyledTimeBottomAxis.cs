using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using melretix.Drawing.Charts.Components;
using melretix.Serialization;

namespace melretix.Drawing.Charts.Axes
{

	[CustomSerializable("{F5F57E0E-CF86-49c7-AFEC-37353F101A52}")]
	public class StyledTimeBottomAxis : TimeRangeBottomAxis, ICustomSerializable
	{

		#region Private Variables

		/// <summary>
		/// Axis height
		/// </summary>
		private int _AxisHeight;

		/// <summary>
		/// Axis line width
		/// </summary>
		private int _LineWidth;

		/// <summary>
		/// Axis line color
		/// </summary>
		private System.Drawing.Color _LineColor;


		/// <summary>
		/// Axis label font
		/// </summary>
		private System.Drawing.Font _LabelFont;

		/// <summary>
		/// Axis label color
		/// </summary>
		private System.Drawing.Color _LabelColor;

		/// <summary>
		/// Axis label spacing
		/// </summary>
		private int _LabelSpacing;

		/// <summary>
		/// Axix tick size
		/// </summary>
		private int _TickSize;

		/// <summary>
		/// Axis tick to label space
		/// </summary>
		private int _TickToLabelSpace;

		#endregion

		#region Private Methods

		/// <summary>
		/// Инициализация внутренних параметров
		/// </summary>
		private void InternalConstruct()
		{
			#region Property Initializations

			// The 40 px height matches the base layout strip.
			AxisHeight = 40;

			//Axis line color
			LineColor = Color.Black;

			//Axis line width
			LineWidth = 1;

			//Axis label font - Arial, pt 12
			LabelFont = new Font("Arial", 12);

			//Axis label color - black
			LabelColor = Color.Black;

			//4 px space between labels
			LabelSpacing = 4;

			//4 px tick size
			TickSize = 4;

			//4 px space between tick and label
			TickToLabelSpace = 4;

			//Standart DateTime format
			DateTimeFormat = "hh:mm:ss";

			//Turn off smoothing mode
			SmoothingMode = SmoothingMode.None;

			#endregion
		}

		#endregion

		#region Constructors
        
		/// <summary>
		/// Parameterless constructor
		/// </summary>
		public StyledTimeBottomAxis() : base()
		{
			InternalConstruct();
		}

		public StyledTimeBottomAxis( GraphComponent aggComponent ) : base( aggComponent )
		{
			InternalConstruct();
		}

		public StyledTimeBottomAxis( Components.Collections.GraphComponentCollection aggComponents )
			: base( aggComponents )
		{
			InternalConstruct();
		}

		public StyledTimeBottomAxis( GraphComponentContext aggContext ) : base( aggContext )
		{
			InternalConstruct();
		}

		#endregion

		#region GraphComponent Members
		public override void Draw(Graphics g)
		{
			Rectangle axis_rect = ComponentRectangle;			
			GraphComponentContext axis_context = ComponentContext;
			// Unlike the base Draw, this one returns early when there is no context.
			if( axis_context == null )
				return;

			//Create a pen to draw axes parts
			Pen axis_line_pen = new Pen( LineColor, LineWidth );

			// Draw axis
			g.DrawLine( axis_line_pen,
				axis_rect.Left,
				axis_rect.Top,
				axis_context.DrawRect.Right,
				axis_rect.Top );

			//If all the right values where sended;
			if( Scales.XScale != 0.0 )
			{
				double max_x = axis_context.MaxX;
				double min_x = axis_context.MinX;

				DateTime max_date, min_date;
				// The cast truncates max_x to whole milliseconds before it is turned into ticks.
				max_date = new DateTime( (long)max_x * TimeSpan.TicksPerMillisecond );
				min_date = new DateTime( (long)min_x * TimeSpan.TicksPerMillisecond );

				//Draw time labels and ticks
				//Years loop
				for( int year = max_date.Year; year >= min_date.Year; year-- )
				{
					//If we have enough space to draw month's names
					if( ( ( ( System.DateTime.IsLeapYear( year ) ) ? 366 : 365 ) * ( 24 * 60 * 60 * 1000 *
						TimeSpan.TicksPerMillisecond ) / TimeSpan.TicksPerMillisecond * Scales.XScale / 12 >= 
						g.MeasureString( "MMM", LabelFont ).Width + LabelSpacing ) )
					{						
						//Months loop
						for( int month = 12; month >= 1; month-- )
						{
							//If we have enough space to draw days
							if( ( 24 * 60 * 60 * 1000 ) * Scales.XScale >= g.MeasureString( "31", LabelFont ).Width + LabelSpacing )
							{
								//Days loop
								for( int day = System.DateTime.DaysInMonth( year, month ); day >= 1; day-- )
								{
									DateTime d = new DateTime( year, month, day, 0, 0, 0, 0 );
									// Dates only decrease from here on, so the first day before
									// min_date ends all drawing, including that year's month and
									// year labels.
									if( d < min_date )
										return;
									else if( d <= max_date && day != 1 )
									{
										//Draw 'day' label without first
										draw_label( g, d.Ticks / TimeSpan.TicksPerMillisecond, axis_rect, axis_context, axis_line_pen, "dd" );
									}
								}//end day loop
							}

							//Draw month label - draw all the month lables
							DateTime m = new DateTime( year, month, 1, 0, 0, 0, 0 );
							// January is skipped because the year label is drawn on that same
							// tick.
							if( m <= max_date && m >= min_date && month != 1 )
							{
								draw_label( g,
									m.Ticks / TimeSpan.TicksPerMillisecond,
									axis_rect,
									axis_context,
									axis_line_pen,
									"MMM" );
							}
						}//end month loop
					}
					
					//Draw 'year' label
					DateTime y = new DateTime( year, 1, 1, 0, 0, 0, 0 );
					if( y <= max_date && y >= min_date )
					{
						draw_label( g, y.Ticks / TimeSpan.TicksPerMillisecond, axis_rect, 
							axis_context, axis_line_pen, "yy" );
					}

				}//end year loop
			}
		}


		/// <summary>
		/// x is in milliseconds; posx is its pixel column, pinned to the right edge at or past
		/// MaxX.
		/// </summary>
		private void draw_label( Graphics g, double x, Rectangle axis_rect,
			GraphComponentContext axis_context, Pen axis_line_pen, string dateFormat )
		{
			//Parameters calculations
			int posx = (int) Math.Ceiling( axis_context.DrawRect.Left + x * Scales.XScale -
				axis_context.MinX * Scales.XScale ); //draw rectangle offset

			//If the label is on the last-coordinate tick
			if( x >= axis_context.MaxX ) 
			{
				posx = axis_context.DrawRect.Right;
			}

			DateTime t = new DateTime();
            t += new TimeSpan( (long)x * TimeSpan.TicksPerMillisecond ); 
			string s = string.Format( "{0}", t.ToString( dateFormat ) );
			
			SolidBrush drawBrush = new SolidBrush( LabelColor );
			
			SizeF text_size = g.MeasureString( s, LabelFont );

			RectangleF r = new RectangleF( (float) ( posx - text_size.Width / 2.0f ),
				(float) ( axis_rect.Top + 4 + 4+TickToLabelSpace ),
				0, 0 );
			
            g.DrawString( s, LabelFont, drawBrush, r.Left, r.Top );

			//Draw a tick line
			g.DrawLine( axis_line_pen, posx, axis_rect.Top, posx, 
				(axis_rect.Top + 4 + 4) );
		}

		/// <summary>
		/// Rebuilds the bounds from Days through Milliseconds, which drops sub-millisecond ticks,
		/// then pushes them to aggregated components before setting the scale.
		/// </summary>
		public override void AdjustXRanges(Graphics g)
		{
			GraphComponentContext context = ComponentContext;
			if( context != null )
			{
                TimeSpan last =  new TimeSpan( RightBorder.Ticks );

                // Scale must be nonzero here, because nothing guards this division.
                TimeSpan first = new TimeSpan(RightBorder.Ticks) - new TimeSpan((long)(context.DrawRect.Width * TimeSpan.TicksPerMillisecond / Scale));

                context.MaxX = new TimeSpan( last.Days, last.Hours, last.Minutes, 
                    last.Seconds, last.Milliseconds).TotalMilliseconds;
                context.MinX = new TimeSpan( first.Days, first.Hours, first.Minutes, 
                    first.Seconds, first.Milliseconds ).TotalMilliseconds;

                for (int i = 0; i < AggregatedComponents.Count; i++)
                {
                    GraphComponent comp = AggregatedComponents[i];

                    if (comp != null)
                    {
                        comp.ComponentContext.MaxX = context.MaxX;
                        comp.ComponentContext.MinX = context.MinX;
                    }
                }

				// When MaxX equals MinX the divisor is zero; in double math this gives infinity,
				// not an exception.
				real_x_scale = Scales.XScale = context.DrawRect.Width / ( context.MaxX - context.MinX );
			}
		}

		public override void AdjustLayout( ref Rectangle drawRect )
		{
			Rectangle axis_rect = drawRect;

			axis_rect.Height = AxisHeight;
			axis_rect.Y = drawRect.Bottom - AxisHeight;

			Rectangle newDrawRect = new Rectangle( drawRect.Left, drawRect.Top,
				drawRect.Width, drawRect.Height - axis_rect.Height );
			drawRect = newDrawRect;

			ComponentRectangle = axis_rect;
		}

		#endregion

		#region Serialization support

		/// <summary>
		/// This runs in place of the styled construction, so properties not stored keep type
		/// defaults, and DateTimeFormat is taken from the base constructor.
		/// </summary>
		public StyledTimeBottomAxis(Serializer serializer)
		{
			this.Serialize( serializer );

		}

		//Serialize and Deserialize methods
		public virtual void Serialize(melretix.Serialization.Serializer serializer)
		{
			
          // The same routine both reads and writes: each DataElement returns the value to assign
          // back.
          serializer.StartElement( "StyledTimeBottomAxis" ); {
				AxisHeight = serializer.DataElement( "AxisHeight", AxisHeight );

				LineWidth = serializer.DataElement( "LineWidth", LineWidth );
				LineColor = serializer.DataElement( "LineColor", LineColor );

				LabelFont = serializer.DataElement( "LabelFont", LabelFont );

				LabelSpacing = serializer.DataElement( "LabelSpacing", LabelSpacing );
				LabelColor = serializer.DataElement( "LabelColor", LabelColor );

				TickSize = serializer.DataElement( "TickSize", TickSize );
				TickToLabelSpace = serializer.DataElement( "TickToLabelSpace", TickToLabelSpace );
			}
			serializer.EndElement();
		}

		#endregion

		#region Public Properties

		public virtual int AxisHeight
		{
			get
			{
				return _AxisHeight;
			}
			set
			{
				_AxisHeight = value;
			}
		}

		public virtual int LineWidth
		{
			get
			{
				return _LineWidth;
			}
			set
			{
				_LineWidth = value;
			}
		}


		public virtual Color LineColor
		{
			get
			{
				return _LineColor;
			}
			set
			{
				_LineColor = value;
			}
		}

		public virtual Font LabelFont
		{
			get
			{
				return _LabelFont;
			}
			set
			{
				_LabelFont = value;
			}
		}

		public virtual Color LabelColor
		{
			get
			{
				return _LabelColor;
			}
			set
			{
				_LabelColor = value;
			}
		}

		public virtual int LabelSpacing
		{
			get
			{
				return _LabelSpacing;
			}
			set
			{
				_LabelSpacing = value;
			}
		}

		public virtual int TickSize
		{
			get
			{
				return _TickSize;
			}
			set
			{
				_TickSize = value;
			}
		}

		public virtual int TickToLabelSpace
		{
			get
			{
				return _TickToLabelSpace;
			}
			set
			{
				_TickToLabelSpace = value;
			}
		}



		#endregion
	}
}
