using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using melretix.Drawing;
using melretix.Drawing.Charts.Components;
using melretix.Drawing.Charts.Components.Collections;
using melretix.Drawing.Charts.Axes;
using melretix.Serialization;
using talmeZa.Data.Collections;
namespace talmeZa.Data.GraphComponents
{
	[CustomSerializable("{068E5B0E-0780-48c5-928F-E02B66E650BA}")]
	public class BarGraphTimeBottomAxis : StyledTimeBottomAxis, ICustomSerializable
	{
		/////////////////////////////////////////////
		//
		// Colors
		//
		/////////////////////////////////////////////
		private bool _default_colors_are_initialized = false;

		/////////////////////////////////////////////
		//
		// Caching of GDI+ objects
		//
		/////////////////////////////////////////////
		private SolidBrush label_brush;
		private Pen axis_line_pen;

		/////////////////////////////////////////////
		//
		// Caching of GDI objects
		//
		/////////////////////////////////////////////
		private GdiHandle gdi_axis_line_pen;
		private GdiHandle gdi_label_font;
		private GdiHandle gdi_back_brush;

		/////////////////////////////////////////////
		//
		// Misc
		//
		/////////////////////////////////////////////
		private bool _recache_gdi_objects = true;
		private LabelCollection _labels = null;
		private bool _use_small_text = false;
		private Level _smallest_level = Level.None;
		private int small_month_label_width;
		private int big_month_label_width;
		private int day_label_width;
		private int hour_label_width;
		private int minute_label_width;
		private string day_format;


		private Level _prev_level;
		private int _last_processed_bar;
		private BarType _last_processed_bar_type;

		/////////////////////////////////////////////
		//
		// Default bar width
		//
		/////////////////////////////////////////////
		private long _default_bar_width;
		private bool _force_bars_to_be_default_width;

		private void InternalConstruct()
		{
			TickToLabelSpace = 1;
		}

		public CompoundBarCollection Bars;

		public int FirstRightVisibleBar;

		// This flag says that the window is right-aligned, although we did not click on the
		// scroll-to-live button (although chart was probably new).
		public bool WindowRightAligned = false;

		/// <summary>
		/// Constructor
		/// </summary>
		public BarGraphTimeBottomAxis()
		{
			InternalConstruct();
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="aggComponent"></param>
		public BarGraphTimeBottomAxis( GraphComponent aggComponent ) : base( aggComponent )
		{
			InternalConstruct();
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="aggComponents"></param>
		public BarGraphTimeBottomAxis( GraphComponentCollection aggComponents ) : base( aggComponents )
		{
			InternalConstruct();
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="aggContext"></param>
		public BarGraphTimeBottomAxis( GraphComponentContext aggContext ) : base( aggContext )
		{
			InternalConstruct();
		}

		~BarGraphTimeBottomAxis()
		{
			delete_gdi_objects();
		}

		private void initialize_colors()
		{
			if( ComponentContext != null )
			{
				LineColor = this.ComponentContext.IsDarkBackground ? Color.Red : Color.Black;
				LabelColor = this.ComponentContext.IsDarkBackground ? Color.White : Color.Black;
			}
		}

		protected override void OnContextChanged()
		{
			if( !_default_colors_are_initialized && ComponentContext != null )
			{
				_default_colors_are_initialized = true;
				initialize_colors();
			}
		}

		/// <summary>
		/// Tests whether a UTC time falls inside a bar at the granularity of one label level.
		/// </summary>
		private delegate bool CheckTime( Bar bar, DateTime time, TimeZone timeZone );
		private CheckTime check_year_delegate = new CheckTime( 
				( Bar bar, DateTime time, TimeZone timeZone ) =>
				{
					DateTime local_time = timeZone.ToLocalTime( time );
					int year = local_time.Year;

					return ( year >= bar.StartTime.Year && year <= bar.EndTime.Year );
				});
				

		private CheckTime check_month_delegate = new CheckTime( 
				( Bar bar, DateTime time, TimeZone timeZone ) =>
				{
					DateTime local_time = timeZone.ToLocalTime( time );

					int current_month = local_time.Month;
					int start_month = bar.StartTime.Month;
					int end_month = bar.EndTime.Month;

					if( start_month <= end_month )
					{
						return ( current_month >= start_month && current_month <= end_month );
					}
					else 
					{
						// Handles a bar whose month range wraps past December, for example
						// November to February.
						return ( current_month >= start_month || current_month <= end_month );
					}
				});


		private CheckTime check_day_delegate = new CheckTime( 
				( Bar bar, DateTime time, TimeZone timeZone ) =>
				{
					long ticks_per_day = TimeSpan.TicksPerDay;
					long local_cur_ticks;
					long local_start_ticks;
					long local_end_ticks;

					// The current time is moved to local time before it is truncated to whole
					// days, while the bar times are used as they are.
					local_cur_ticks = timeZone.ToLocalTime( time ).Ticks / ticks_per_day * ticks_per_day;
					local_start_ticks = bar.StartTime.Ticks / ticks_per_day * ticks_per_day;
					local_end_ticks = bar.EndTime.Ticks / ticks_per_day * ticks_per_day;


					return ( local_cur_ticks >= local_start_ticks && local_cur_ticks <= local_end_ticks );
				});


		private CheckTime check_hour_delegate = new CheckTime( 
				( Bar bar, DateTime time, TimeZone timeZone ) =>
				{
					long ticks_per_hour = TimeSpan.TicksPerHour;
					// Hour and minute checks compare UTC times truncated to whole hours or
					// minutes.
					long cur_ticks = time.Ticks / ticks_per_hour * ticks_per_hour;
					long bar_start_ticks = bar.UniversalChartStartTime.Ticks / ticks_per_hour * ticks_per_hour;
					long bar_end_ticks = bar.UniversalChartEndTime.Ticks / ticks_per_hour * ticks_per_hour;

					return ( cur_ticks >= bar_start_ticks && cur_ticks <= bar_end_ticks );
				});


		private CheckTime check_minute_delegate = new CheckTime(
				( Bar bar, DateTime time, TimeZone timeZone ) =>
				{
					long ticks_per_minute = TimeSpan.TicksPerMinute;
					long cur_ticks = time.Ticks / ticks_per_minute * ticks_per_minute;
					long bar_start_ticks = bar.UniversalChartStartTime.Ticks / ticks_per_minute * ticks_per_minute;
					long bar_end_ticks = bar.UniversalChartEndTime.Ticks / ticks_per_minute * ticks_per_minute;

					return ( cur_ticks >= bar_start_ticks && cur_ticks <= bar_end_ticks );
				});


		private CheckTime check_second_delegate = new CheckTime(
				( Bar bar, DateTime time, TimeZone timeZone ) =>
				{
					return true;
				});


		private void cache_gdi_objects( GdiGraphics gdi )
		{
			label_brush = new SolidBrush( LabelColor );
			axis_line_pen = new Pen( LineColor, LineWidth );
			if( null != gdi )
			{
				gdi_axis_line_pen = GdiGraphics.CreatePen( GdiGraphics.PenStyles.PS_SOLID, LineWidth, LineColor );
				gdi_label_font = GdiGraphics.CreateFont( LabelFont );
				gdi_back_brush = GdiGraphics.CreateSolidBrush( this.ComponentContext.BackColor );
			}
		}


		private void delete_gdi_objects()
		{
			// Every handle is created together in cache_gdi_objects, so the pen alone is checked
			// to tell whether the others exist.
			if( null != gdi_axis_line_pen )
			{
				gdi_axis_line_pen.Dispose();
				gdi_axis_line_pen = null;

				gdi_label_font.Dispose();
				gdi_label_font = null;

				gdi_back_brush.Dispose();
				gdi_back_brush = null;
			}
		}


		public override bool Fast
		{
			get { return base.Fast; }
			set
			{
				base.Fast = value;
				_recache_gdi_objects = true;
			}
		}


		public override int AxisHeight 
		{ 
			get { return base.AxisHeight; } 
			set
			{
				base.AxisHeight = value;
				_recache_gdi_objects = true;
			}
		}

		public override int LineWidth 
		{
			get { return base.LineWidth; }
			set 
			{
				base.LineWidth = value;
				_recache_gdi_objects = true;
			}
		}

		public override Color LineColor
		{
			get { return base.LineColor; }
			set 
			{
				base.LineColor = value;
				_recache_gdi_objects = true;
			}
		}

		public override Font LabelFont
		{
			get { return base.LabelFont; }
			set
			{
				base.LabelFont = value;
				_recache_gdi_objects = true;
			}
		}

		public override Color LabelColor
		{
			get { return base.LabelColor; }
			set
			{
				base.LabelColor = value;
				_recache_gdi_objects = true;
			}
		}


		public override int LabelSpacing
		{
			get { return base.LabelSpacing; }
			set 
			{
				base.LabelSpacing = value;
				_recache_gdi_objects = true;
			}
		}

		public override int TickSize
		{
			get { return base.TickSize; }
			set
			{
				base.TickSize = value;
				_recache_gdi_objects = true;
			}
		}

		public override int TickToLabelSpace
		{
			get { return base.TickToLabelSpace; }
			set 
			{
				base.TickToLabelSpace = value;
				_recache_gdi_objects = true;
			}
		}


		public override bool NeedToEraseBackground
		{
			get
			{
				return true;
			}
		}

		public bool Visible = true;

		public override void BeforeDraw(Graphics g)
		{
			// BeforeDraw rebuilds the labels on every pass, and Draw sets _labels back to null
			// when it finishes. Draw therefore depends on BeforeDraw having run first in the same
			// pass.
			_labels = new LabelCollection();

			base.BeforeDraw( g );

			GdiGraphics gdi = null;
			bool use_gdi = Fast;

			Rectangle drawRect = ComponentRectangle;

			try
			{
				if( use_gdi )
				{
					gdi = new GdiGraphics( g );
				}

				// Compile the list of ticks we'd like to have on screen.
				CreateLabels( g, gdi, use_gdi, _labels, out _smallest_level );

				// See if we should use small text in labels.
				_use_small_text = false;
				GridTicks.Clear();

				// Left boundary of bars should factor in text positioning.
				int left_boundary = use_gdi ? 4 : 0;

				// Walk labels from the right end leftward; each pair (i-1, i) is compared until
				// they no longer overlap. Removing an item shifts indices, so the inner while
				// re-tests the same i against its new neighbour.
				for( int i = _labels.Count - 1; i >= 1; i-- )
				{
					// The guards stop the loop once a removal has left i past the end of the list
					// or left no left neighbour.
					while( i < _labels.Count && _labels.Count > 0 && i - 1 >= 0 )
					{
						// A label with no big text has BigWidth 0, so its small width is used
						// instead.
						int current_width = _labels[i].BigWidth != 0 ? _labels[i].BigWidth : _labels[i].SmallWidth;
						int prev_width = _labels[i-1].BigWidth != 0 ? _labels[i-1].BigWidth : _labels[i-1].SmallWidth;
						// Labels are added from right to left, so the label at i lies to the left
						// of the label at i-1. They fit when the right edge of i is left of the
						// left edge of i-1, less left_boundary.
						if( _labels[i].X + current_width / 2 < _labels[i-1].X - left_boundary - prev_width / 2 )
						{
							break;
						}

						// Try smaller size: may be it will help.
						if( _labels[i].SmallText != null && _labels[i].X + _labels[i].SmallWidth/2 < _labels[i-1].X - left_boundary - _labels[i-1].SmallWidth/2 )
						{
							_use_small_text = true;
							break;
						}

						// This means that one of the labels should be removed.
						if( _labels[i].Level <= _labels[i-1].Level )
						{
							_labels.RemoveAt( i - 1 );
						}
						else
						{
							_labels.RemoveAt( i );
						}
					}
				}

				// Create grid ticks based on labels.
				foreach( Label label in _labels )
				{
					// Labels left of the axis rectangle get no grid tick; Draw skips them the same
					// way.
					if( label.X >= drawRect.Left )
					{
						GridTicks.Add( new GridTick( label.X ) );
					}
				}

			}
			finally
			{
				if( use_gdi )
				{
					gdi.Dispose();
				}
			}
		}

		public override void Draw( Graphics g )
		{
			if( !Visible )
				return;

			_default_bar_width = Bars.DefaultBarWidth;
			_force_bars_to_be_default_width = Bars.BarsAreForcedToBeOfDefaultWidth;

			bool use_gdi = Fast;
			Rectangle drawRect = ComponentRectangle;
			GraphComponentContext context = ComponentContext;
			GdiGraphics gdi = null;

			try
			{
				if( use_gdi )
				{
					gdi = new GdiGraphics( g );
				}

				// GDI handles are rebuilt only after a property setter has set the flag. The
				// deletion also releases handles from the previous style.
				if( _recache_gdi_objects )
				{
					delete_gdi_objects();
					cache_gdi_objects( gdi );
					_recache_gdi_objects = false;
				}

				if( use_gdi )
				{
					gdi.SelectObject( gdi_axis_line_pen );
					gdi.SelectObject( gdi_label_font );
					gdi.SetTextColor( LabelColor );
				}

				// Axis line: stops at the chart area unless the window is right-aligned.
				int line_right = WindowRightAligned ? drawRect.Right : context.DrawRect.Right;
				if( !use_gdi )
				{
					g.DrawLine( axis_line_pen, drawRect.Left, drawRect.Top, line_right, drawRect.Top );
				}
				else
				{
					gdi.DrawLine( drawRect.Left, drawRect.Top, line_right, drawRect.Top );
				}

				foreach( Label label in _labels )
				{
					string text = ( _use_small_text || label.BigText == null ) ? label.SmallText : label.BigText;

					// Labels of bigger intervals get longer ticks.
					int tick_height;
					// Labels coarser than the finest shown level get longer ticks: year ticks span
					// the full axis height and the others are 10 px. Labels at the finest level
					// get 4 px.
					if( label.Level < _smallest_level )
					{
						tick_height = label.Level <= Level.Year ? drawRect.Height : 10;
					}
					else
					{
						tick_height = 4;
					}

					if( label.X >= drawRect.Left )
					{
						if( !use_gdi )
						{
							g.DrawString( text, LabelFont, label_brush, label.X, drawRect.Top + TickToLabelSpace );
							g.DrawLine( axis_line_pen, label.X, drawRect.Top, label.X, drawRect.Top + tick_height - 1 );
						}
						else
						{
							// In GDI mode the text is shifted 2 px right of the tick. This is why
							// BeforeDraw allows a 4 px boundary in that mode.
							gdi.DrawString( text, label.X + 2, drawRect.Top + TickToLabelSpace );
							gdi.DrawLine( label.X, drawRect.Top, label.X, drawRect.Top + tick_height );
						}
					}
				}
			}
			finally
			{
				_labels = null;
				if( use_gdi )
				{
					gdi.Dispose();
				}
			}
		}

		/// <summary>
		/// Actually, this function looks much more complicated than it really is.
		/// This is because here we try to be very stupid about time intervals so that
		/// you may insert bars limited by seconds to bars limited by years in one function
		/// (this is our goal at least).
		/// </summary>
		/// <param name="bar_start_time">Time we're looking for.</param>
		/// <param name="current_bar_number">Will be set to look for items starting at the specified bar.</param>
		/// <param name="missing_milliseconds">Missig milliseconds in a consecutive bar sequence.</param>
		/// <param name="real_bar_start_time">Real bar start time including the number of milliseconds over/under real bar start time.</param>
		/// <param name="curTime">Time of the previous bar.</param>
		/// <param name="previousLabelTime">Time to of current bar.</param>
		/// <param name="cur_level">Level of created time interval bars.</param>
		/// <param name="noBarsForThisInterval">If no appropriate bars found, we break out of the labels loop
		/// because in this case we're so zoomed out that we are only allowed to create minute bars.</param>
		/// <param name="real_x">Actual X value, since our time-bottom axis is based on character and bar X, not time for anythig but showing values,
		/// not for scrolling.</param>
		private bool FindNextAppropriateBar( ref DateTime bar_start_time, ref int current_bar_number, ref double missing_milliseconds,
			ref DateTime real_bar_start_time, ref DateTime curTime, DateTime previousLabelTime,
			TimeZone axis_time_zone, Level cur_level, CheckTime checkTime, ref bool noBarsForThisInterval,
			double max, Rectangle draw_rect, out int real_x )
		{
			real_x = -1;
			bool first_run = _first_run;
			noBarsForThisInterval = false;

			if( first_run )
			{
				_first_run = false;

				_prev_level = Level.Minute;
				_last_processed_bar = -1;
				_last_processed_bar_type = BarType.Monthly;
			}

			// Walks the bars from right to left starting at current_bar_number. It stops at bar 1,
			// since index 0 is only ever read as prev_bar.
			while( current_bar_number > 0 )
			{
				// curTime is a local axis time. It is turned into UTC so it can be compared with
				// the bars' UniversalChart times.
				DateTime bar_time = axis_time_zone.ToUniversalTime( curTime );
				Bar bar = this.Bars[current_bar_number];
				Bar prev_bar = this.Bars[current_bar_number-1];
								
				// Do not recheck bar the second time.
				bool current_bar_ok = false;
				// A bar already used for a label of this same level is taken again without running
				// checkTime.
				if( current_bar_number == _last_processed_bar && _prev_level == cur_level )
				{
					current_bar_ok = true;
				}
				else if( bar.UniversalChartStartTime > bar_time && prev_bar.UniversalChartEndTime > bar_time )
				{
					current_bar_ok = true;
				}

				// Intraday bars.
				else if( prev_bar.BarType <= BarType.Intraday && bar.UniversalChartStartTime >= bar_time && prev_bar.UniversalChartEndTime >= bar_time )
				{
					current_bar_ok = true;
				}
				// Interday bars.
				else if( prev_bar.BarType >= BarType.Daily && bar.UniversalChartEndTime == prev_bar.UniversalChartEndTime && 
					current_bar_number == _last_processed_bar - 1 && bar.BarType == _last_processed_bar_type )
				{
					current_bar_ok = true;
				}

				// Determine if new bar interval if eligible. This happens every time we get to new bar or stop checking
				// bars having boundaries less than current bar.
				if( !current_bar_ok && checkTime( bar, bar_time, axis_time_zone ) )
				{
					DateTime end_bar_time = axis_time_zone.ToLocalTime( bar.UniversalChartEndTime );

					// The point is that when we get interception of the border of the period-bar, we may select
					// ticks that differ by a fragment of a second. They won't be shown, but we need to set
					// time correctly, so we take next bar in time that is inside current period.
					if( end_bar_time > curTime )
					{
						curTime = new DateTime( end_bar_time.Year, end_bar_time.Month, end_bar_time.Day, 
							end_bar_time.Hour, end_bar_time.Minute, 0 ).AddMilliseconds( 0 );
						bar_time = axis_time_zone.ToUniversalTime( curTime );
					}

					// If we actually found new appropriate bar, return.
					if( bar_time != previousLabelTime || 
						( bar_time == previousLabelTime && _prev_level != cur_level || first_run ) )
					{
						// Set the bar time object to be set properly.
						real_bar_start_time = new DateTime( bar_start_time.Ticks - (long) missing_milliseconds * TimeSpan.TicksPerMillisecond );

						_prev_level = cur_level;
						_last_processed_bar = current_bar_number;
						_last_processed_bar_type = bar.BarType;

						// If we have days or hours, and this bar is bigger or equal to day or hour, but
						// current bar (the bar that is smaller than current level) is also bigger than regular bar,
						// We won't have intermediate bars inside this bar.
						if( (int)cur_level >= (int)Level.Hour && 
							(int)bar.BarType >= (int)BarType.Daily && 
							bar.BarType > Bars.BarType &&
							prev_bar.BarType >= BarType.Daily &&
							prev_bar.EndTime != bar.EndTime )
						{
							noBarsForThisInterval = true;
							return false;
						}

						// We need to make sure we do not offset the time due to recently inserted bars.
						bar = this.Bars[current_bar_number];

						// For bars whose width follows time, X comes from time. Example: max
						// 10,000 ms, bar start 9,000 ms, XScale 0.01 px/ms gives 10 px left of
						// draw_rect.Right. Otherwise the bar's own X is used.
						if( bar.BarType >= BarType.Intraday && !Bars.BarsAreForcedToBeOfDefaultWidth )
						{
							// Based on bar start, compute missing milliseconds.
							double bars_bar_start_time = axis_time_zone.ToUniversalTime( curTime ).Ticks / (double) TimeSpan.TicksPerMillisecond + missing_milliseconds;
							double missing_bar_left_milliseconds = max - bars_bar_start_time;
							real_x = (int) Math.Floor( draw_rect.Right - missing_bar_left_milliseconds * Scales.XScale );
						}
						else
						{
							real_x = (int) Math.Floor( ComponentContext.GetX( bar.X ) );
						}
						return true;
					}
				}

				// Count only bar that are bigger than chart bars. Our chart bar may not have gaps as we always take
				// the ability of showing them in count.
				// Pay attention to the difference between using of Start and End times - if we use the start time of a bar
				// that is modification of current bar, we may use different times for this check that we did not find
				// appropriate bars for.
				if( ((IBarModifier) bar).ZeroLengthCorrection )
				{
					missing_milliseconds -= 1;
				}

				// Steps left only while the earlier bar still ends after the target time.
				// Daily-or-larger bars use a strict comparison and intraday bars allow equality.
				if( ( prev_bar.BarType >= BarType.Daily && prev_bar.UniversalChartEndTime > bar_time ) ||
					( prev_bar.BarType <= BarType.Intraday && prev_bar.UniversalChartEndTime >= bar_time ) )
				{
					current_bar_number--;
					Bar next_bar = this.Bars[current_bar_number+1];
					bar = this.Bars[current_bar_number];
					// If not necessary to have bars of exact size, the only thing we may do beyond the current bar size
					// is to take clock that runs non-linearly for big bars.
					if( !Bars.BarsAreForcedToBeOfDefaultWidth )
					{
						// The gap between adjacent bars is added to missing_milliseconds. This
						// lets time-based X positions skip non-trading periods. Overlaps (negative
						// gaps) are ignored.
						long missing_time_ticks = next_bar.UniversalChartStartTime.Ticks - bar.UniversalChartEndTime.Ticks;
						if( missing_time_ticks > 0 )
						{
							missing_milliseconds += missing_time_ticks / (double) TimeSpan.TicksPerMillisecond;
						}
					}

						// This can happen with daily bars that have boundaries on non-consecutive, but
						// equal number of milliseconds because of our 'clock-stopping' algorithm.
					else if( bar.EndTime != next_bar.EndTime )
					{
						missing_milliseconds += next_bar.MissingMilliseconds - bar.MissingMilliseconds;

						// Just ignore the same-valued bars - otherwise things will go very wrong.
					}
				}
				else
				{
					// OK, this group of labels ends here.
					if( (int)cur_level >= (int)Level.Hour && (int)prev_bar.BarType >= (int)BarType.Daily )
					{
						noBarsForThisInterval = true;
					}
					return false;
				}
			}

			return false;
		}

		private bool _first_run = true;
		private int[] minute_dividers = new int[]{ 1, 5, 10, 15, 20, 30 };

		private void CreateLabels( Graphics g, GdiGraphics gdi, bool use_gdi, LabelCollection labels, out Level smallestLevel )
		{
			_first_run = true;
			_last_processed_bar = -1;

			smallestLevel = Level.None;

			GraphComponentContext context = ComponentContext;

			if( context == null || this.Bars == null )
				return;

			// Determine format type for the days.
			day_format = this.Bars.BarType >= BarType.Daily ? "%d" : "%M/%d";

			TimeZone axis_time_zone = Bars.Instrument.TimeZone;

			if( Scales.XScale != 0 && Bars.Count > 0 && 
				!Double.IsInfinity( context.LeftX ) && !Double.IsInfinity( context.RightX ) && 
				!Double.IsNaN( context.LeftX ) && !Double.IsNaN( context.RightX ) )
			{
				Rectangle drawingRect = context.DrawRect;

				// max is the end time of the rightmost visible bar in UTC milliseconds. It is the
				// reference point for time-based X positions.
				double max = Bars[FirstRightVisibleBar].UniversalChartEndTime.Ticks / TimeSpan.TicksPerMillisecond;

				// Compute starting values.
				DateTime startTime = Bars[0].StartTime;

				// context.LeftX is in milliseconds. It is cast to long first and then scaled to
				// ticks.
				DateTime curTime = new DateTime( (long) context.LeftX * TimeSpan.TicksPerMillisecond );
				DateTime previousTime = curTime;

				double missing_milliseconds = 0;
				int current_bar_number = FirstRightVisibleBar;
				DateTime curBarTime = Bars[current_bar_number].EndTime;

				if( !use_gdi )
				{
					// Widths are measured once per pass with the widest sample text. The label fit
					// checks below compare each level's time span in pixels against these widths
					// plus LabelSpacing.
					small_month_label_width = (int) g.MeasureString( "m", LabelFont ).Width;
					big_month_label_width = (int) g.MeasureString( "Mar", LabelFont ).Width;
					day_label_width = (int) g.MeasureString( Bars.BarType >= BarType.Daily ? "31" : "12/31", LabelFont ).Width;
					hour_label_width = (int) g.MeasureString( "24:00", LabelFont ).Width;
					minute_label_width = (int) g.MeasureString( "24:00", LabelFont ).Width;
				}
				else
				{
					small_month_label_width = gdi.MeasureString( "M" ).Width;
					big_month_label_width = gdi.MeasureString( "Mar" ).Width;
					day_label_width = gdi.MeasureString( Bars.BarType >= BarType.Daily ? "31" : "12/31" ).Width;
					hour_label_width = gdi.MeasureString( "24:00" ).Width;
					minute_label_width = gdi.MeasureString( "24:00" ).Width;
				}

				Level current_level = Level.None;



				// Create label collection.
				create_year_labels( startTime, curTime, curBarTime, ref current_bar_number, ref missing_milliseconds, ref previousTime, max, labels, ref current_level, ref smallestLevel, 
					axis_time_zone, drawingRect, gdi, g, use_gdi );
			}
		}

		private bool create_year_labels( DateTime bars_bar_start_time, DateTime bar_start_time, DateTime bar_end_time, 
			ref int current_bar_number, ref double missing_milliseconds, ref DateTime real_bar_start_time,
			double max, LabelCollection labels, ref Level cur_level, ref Level smallestLevel, TimeZone axis_time_zone, Rectangle draw_rect, GdiGraphics gdi,
			Graphics g, bool use_gdi )
		{
			DateTime nextLabelTime = DateTime.MinValue;
			int real_x;

			// Create for years.
			bool stopCreatingLabels = false;
			// Years, then months, days, hours and minutes, are visited from newest to oldest. The
			// finer levels are filled in first for each period, and then the period's own label is
			// added.
			for( int year = bar_end_time.Year; year >= bar_start_time.Year; year-- )
			{
				stopCreatingLabels = create_month_labels( year, 
					bars_bar_start_time, bar_start_time, bar_end_time, 
					ref current_bar_number, ref missing_milliseconds, ref real_bar_start_time, max, labels,
					ref cur_level, ref smallestLevel, axis_time_zone, draw_rect, gdi, g, use_gdi );

				DateTime curTime = new DateTime( year, 1, 1, 0, 0, 0 );
				// Stops once the period start falls before the first bar, or once a finer level
				// has asked to stop.
				if( curTime < bars_bar_start_time || stopCreatingLabels )
					return true;

				// Create a bar.
				bool noBarsForThisInterval = false;
				if( FindNextAppropriateBar( ref bar_start_time, ref current_bar_number, ref missing_milliseconds, ref real_bar_start_time, 
					ref curTime, nextLabelTime, 
					axis_time_zone, Level.Year, check_year_delegate, ref noBarsForThisInterval, max, draw_rect, out real_x ) && current_bar_number > 0 )
				{
					if( curTime <= bar_end_time )
					{
						string upper_text;
						int upper_width;
						DateTime bar_end_local_time = axis_time_zone.ToLocalTime( Bars[current_bar_number].UniversalChartEndTime );
						// Create two labels to accomodate high/low time.
						if( bar_end_local_time.Year == curTime.Year )
						{
							upper_text = String.Format( "{0}", Bars[current_bar_number].EndTime.ToString( "yy" ) );
							upper_width = !use_gdi ? (int) g.MeasureString( upper_text, LabelFont ).Width : gdi.MeasureString( upper_text ).Width;
							labels.Add( new Label( real_x, upper_text, upper_width, Level.Year ) );
							cur_level = Level.Year;
							// A negative X means the label has run off the left edge, so no more
							// labels are needed. The finer levels stop at X <= 0.
							if( real_x < 0 )
								return true;
						}
					}
					nextLabelTime = curTime;
				}
				else
				{
					if( noBarsForThisInterval )
						return false;
				}

				if( stopCreatingLabels )
					return true;
			}


			return false;
		}

		private bool create_month_labels( int year, 
			DateTime bars_bar_start_time, DateTime bar_start_time, DateTime bar_end_time, 
			ref int current_bar_number, ref double missing_milliseconds, ref DateTime real_bar_start_time,
			double max, LabelCollection labels, ref Level cur_level, ref Level smallestLevel, TimeZone axis_time_zone, Rectangle draw_rect, GdiGraphics gdi,
			Graphics g, bool use_gdi )
		{
			DateTime nextLabelTime = DateTime.MinValue;
			int real_x;

			// Create for months.
			bool stopCreatingLabels = false;

			// Only if there is enough space to display a month label.
			if( ( DateTime.IsLeapYear( year ) ? 366 : 365 ) * TimeSpan.TicksPerDay / (double) TimeSpan.TicksPerMillisecond * Scales.XScale / 12 >= (double) ( small_month_label_width + this.LabelSpacing ) )
			{
				for( int month = year == bar_end_time.Year ? (int) bar_end_time.Month : 12; month >= 1; month-- )
				{
					// Set positions for days.
					if( (int) Bars.BarType < (int) BarType.Monthly )
					{
						stopCreatingLabels = create_day_labels( year, month,  
							bars_bar_start_time, bar_start_time, bar_end_time,
							ref current_bar_number, ref missing_milliseconds, ref real_bar_start_time, max, labels,
							ref cur_level, ref smallestLevel, axis_time_zone, draw_rect, gdi, g, use_gdi );
					}

					DateTime curTime = new DateTime( year, month, 1, 0, 0, 0, 0 );
					if( curTime < bars_bar_start_time || stopCreatingLabels )
						return true;

					// Create a bar.
					bool noBarsForThisInterval = false;
					if( FindNextAppropriateBar( ref bar_start_time, ref current_bar_number, ref missing_milliseconds, ref real_bar_start_time, 
						ref curTime, nextLabelTime, 
						axis_time_zone, Level.Month, check_month_delegate, ref noBarsForThisInterval, max, draw_rect, out real_x ) && current_bar_number > 0 )
					{
						string upper_text;
						string lower_text;

						int upper_width;
						int lower_width;

						DateTime bar_end_local_time = axis_time_zone.ToLocalTime( Bars[current_bar_number].UniversalChartEndTime );
						// Create two labels to accomodate high/low time.
						if( bar_end_local_time.Month == curTime.Month )
						{
							upper_text = String.Format( "{0}", Bars[current_bar_number].EndTime.ToString( "MMM" ) );
							// The short form is the first character of the "M" format of the bar's
							// end time.
							lower_text = new String( String.Format( "{0}", Bars[current_bar_number].EndTime.ToString( "M" ) ) [ 0 ], 1 );

							lower_width = small_month_label_width;
							upper_width = big_month_label_width;

							labels.Add( new Label( real_x, lower_text, lower_width, upper_text,
								upper_width, Level.Month ) );
							cur_level = Level.Month;
							// smallestLevel keeps the finest level that produced a label. Draw
							// gives labels coarser than it longer ticks.
							if( cur_level > smallestLevel )
								smallestLevel = cur_level;

							if( real_x <= 0 )
								return true;
						}
						nextLabelTime = curTime;
					}
					else
					{
						if( noBarsForThisInterval )
							return false;
					}

					if( stopCreatingLabels )
						return true;
				}
			}

			return false;
		}

		private bool create_day_labels( int year, int month, 
			DateTime bars_bar_start_time, DateTime bar_start_time, DateTime bar_end_time, 
			ref int current_bar_number, ref double missing_milliseconds, ref DateTime real_bar_start_time,
			double max, LabelCollection labels, ref Level cur_level, ref Level smallestLevel, TimeZone axis_time_zone, Rectangle draw_rect, GdiGraphics gdi,
			Graphics g, bool use_gdi )
		{
			DateTime nextLabelTime = DateTime.MinValue;
			int real_x;

			// Create for days.
			bool stopCreatingLabels = false;

			// Only if there is enough space to display a day label.
			if( 24 * (TimeSpan.TicksPerHour/TimeSpan.TicksPerMillisecond) * Scales.XScale >= (double) ( day_label_width + this.LabelSpacing ) )
			{
				for( int day = (year == bar_end_time.Year && month == bar_end_time.Month) ? (int) bar_end_time.Day : System.DateTime.DaysInMonth( year, month ); 
					day >= 1; day-- )
				{
					// Set positions for hours.
					if( (int) Bars.BarType < (int) BarType.Daily )
					{
						stopCreatingLabels = create_hour_labels( year, month, day, 
							bars_bar_start_time, bar_start_time, bar_end_time,
							ref current_bar_number, ref missing_milliseconds, ref real_bar_start_time, max, labels,
							ref cur_level, ref smallestLevel, axis_time_zone, draw_rect, gdi, g, use_gdi );
					}

					DateTime curTime = new DateTime( year, month, day, 0, 0, 0, 0 );
					if( curTime < bars_bar_start_time || stopCreatingLabels )
						return true;

					// Create a bar.
					bool noBarsForThisInterval = false;
					if( FindNextAppropriateBar( ref bar_start_time, ref current_bar_number, ref missing_milliseconds, ref real_bar_start_time,
						ref curTime, nextLabelTime, 
						axis_time_zone, Level.Day, check_day_delegate, ref noBarsForThisInterval, max, draw_rect, out real_x)
						&& current_bar_number > 0 )
					{
						string upper_text;
						int upper_width;
						DateTime bar_end_local_time = axis_time_zone.ToLocalTime( Bars[current_bar_number].UniversalChartEndTime );
						// Create two labels to accomodate high/low time.
						if( bar_end_local_time.Day == curTime.Day )
						{
							upper_text = String.Format( "{0}", Bars[current_bar_number].EndTime.ToString( day_format ) );
							upper_width = day_label_width;
							labels.Add( new Label( real_x, upper_text, upper_width, Level.Day ) );
							cur_level = Level.Day;
							if( cur_level > smallestLevel )
								smallestLevel = cur_level;

							if( real_x <= 0 )
								return true;
						}
						nextLabelTime = curTime;
					}
					else
					{
						if( noBarsForThisInterval )
							return false;
					}

					if( stopCreatingLabels )
						return true;
				}
			}
			return false;
		}

		private bool create_hour_labels( int year, int month, int day,  
			DateTime bars_bar_start_time, DateTime bar_start_time, DateTime bar_end_time, 
			ref int current_bar_number, ref double missing_milliseconds, ref DateTime real_bar_start_time,
			double max, LabelCollection labels, ref Level cur_level, ref Level smallestLevel, TimeZone axis_time_zone, Rectangle draw_rect, GdiGraphics gdi,
			Graphics g, bool use_gdi )
		{
			DateTime nextLabelTime = DateTime.MinValue;
			int real_x;

			// Create for hours.
			bool stopCreatingLabels = false;

			if( ( TimeSpan.TicksPerHour/TimeSpan.TicksPerMillisecond ) * Scales.XScale >= (double) ( hour_label_width + this.LabelSpacing ) && 
				(int) Bars.BarType < (int) BarType.Daily )
			{
				// The text of the last minute label is shared by every hour of this day, so
				// repeats are suppressed across hour boundaries as well.
				string prev_label_text = "";
				for( int hour = year == bar_end_time.Year && month == bar_end_time.Month && day == bar_end_time.Day ? (int) bar_end_time.Hour : 23; hour >= 0; hour-- )
				{
					stopCreatingLabels = create_minute_labels( 0, year, month, day, hour,  
						bars_bar_start_time, bar_start_time, bar_end_time, ref current_bar_number, ref missing_milliseconds, ref real_bar_start_time, max, labels,
						ref cur_level, ref smallestLevel, axis_time_zone, draw_rect, gdi, g, use_gdi, ref prev_label_text );

					DateTime curTime = new DateTime( year, month, day, hour, 0, 0, 0 );
					if( curTime < bars_bar_start_time || stopCreatingLabels )
						return true;

					// Create a bar.
					bool noBarsForThisInterval = false;
					if( FindNextAppropriateBar( ref bar_start_time, ref current_bar_number, ref missing_milliseconds, ref real_bar_start_time, 
						ref curTime, nextLabelTime, 
						axis_time_zone, Level.Hour, check_hour_delegate, ref noBarsForThisInterval, max, draw_rect, out real_x ) && current_bar_number > 0 )
					{
						string upper_text;
						int upper_width;
						DateTime bar_end_local_time = axis_time_zone.ToLocalTime( Bars[current_bar_number].UniversalChartEndTime );
						// Create two labels to accomodate high/low time.
						if( bar_end_local_time.Hour == curTime.Hour )
						{
							// One millisecond is added so a bar ending just before the hour, such
							// as at 09:59:59.999, is shown as the next hour.
							DateTime bar_end_boundary_time = Bars[current_bar_number].EndTime.AddMilliseconds( 1 );
							upper_text = String.Format( "{0}", bar_end_boundary_time.ToString( "%H:00" ) );
							upper_width = hour_label_width;
							labels.Add( new Label( real_x, upper_text, upper_width, Level.Hour ) );
							cur_level = Level.Hour;
							if( cur_level > smallestLevel )
								smallestLevel = cur_level;

							if( real_x <= 0 )
								return true;
						}
						nextLabelTime = curTime;
					}
					else
					{
						if( noBarsForThisInterval )
							return false;
					}

					if( stopCreatingLabels )
						return true;
				}
			}

			return false;
		}

		private bool create_minute_labels( int minute_divider_index, int year, int month, int day, int hour,  
			DateTime bars_bar_start_time, DateTime bar_start_time, DateTime bar_end_time, 
			ref int current_bar_number, ref double missing_milliseconds, ref DateTime real_bar_start_time,
			double max, LabelCollection labels, ref Level cur_level, ref Level smallestLevel, 
			TimeZone axis_time_zone, Rectangle draw_rect, GdiGraphics gdi, Graphics g, bool use_gdi, ref string prev_label_text )
		{
			if( minute_divider_index >= minute_dividers.Length )
				return false;

			int minute_divider = minute_dividers[ minute_divider_index ];

			DateTime nextLabelTime = DateTime.MinValue;
			int real_x;

			// Create for minutes.
			bool stopCreatingLabels = false;

			// Tries divider steps of 1, 5, 10, 15, 20 and 30 minutes. The first step whose pixel
			// width fits a minute label is used; if none fits, no minute labels are made.
			if( TimeSpan.TicksPerMinute * minute_divider / TimeSpan.TicksPerMillisecond * Scales.XScale >= (double) ( minute_label_width + this.LabelSpacing ) && 
				(int) Bars.BarType < (int) BarType.Daily )
			{
				// The start minute is rounded down to the divider. Example: at 14:47 with a
				// 15-minute step, labelling starts at 14:45.
				for( int minute = year == bar_end_time.Year && month == bar_end_time.Month && day == bar_end_time.Day && hour == bar_end_time.Hour ? 
					(int) bar_end_time.Minute / minute_divider * minute_divider : 59 / minute_divider * minute_divider; minute >= 0; minute -= minute_divider )
				{
					stopCreatingLabels = create_second_labels();

					DateTime curTime = new DateTime( year, month, day, hour, minute, 0, 0 );
					if( curTime < bars_bar_start_time || stopCreatingLabels )
						return true;

					if( current_bar_number < 0 )
						return true;

					// Create a bar.
					bool noBarsForThisInterval = false;
					if( FindNextAppropriateBar( ref bar_start_time, ref current_bar_number, ref missing_milliseconds, ref real_bar_start_time,
						ref curTime, nextLabelTime, 
						axis_time_zone, Level.Minute, check_minute_delegate, ref noBarsForThisInterval, max, draw_rect, out real_x ) && current_bar_number > 0 )
					{
						DateTime bar_end_boundary_time = Bars[current_bar_number].EndTime.AddMilliseconds( 1 );
						string upper_text = String.Format( "{0}", bar_end_boundary_time.ToString( "%H:mm" ) );
						int upper_width = minute_label_width;

						// Do not repeat the same label.
						if( upper_text != prev_label_text )
						{
							labels.Add( new Label( real_x, upper_text, upper_width, Level.Minute ) );
							prev_label_text = upper_text;
						}
						cur_level = Level.Minute;
						if( cur_level > smallestLevel )
							smallestLevel = cur_level;

						if( real_x <= 0 )
							return true;

						nextLabelTime = curTime;
					}
					else
					{
						if( noBarsForThisInterval )
							return false;
					}

					if( stopCreatingLabels )
						return true;
				}

				return false;
			}

			// Not enough space to display: try the next bigger minute step.
			return create_minute_labels( minute_divider_index + 1, year, month, day, hour,  
				bars_bar_start_time, bar_start_time, bar_end_time, ref current_bar_number, ref missing_milliseconds, ref real_bar_start_time, max, labels,
				ref cur_level, ref smallestLevel, 
				axis_time_zone, draw_rect, gdi, g, use_gdi, ref prev_label_text );
		}

		private bool create_second_labels()
		{
			return false;
		}

		public override void AdjustXRanges( System.Drawing.Graphics g )
		{
			GraphComponentContext context = this.ComponentContext;
			if( context != null && this.Scale != 0 )
			{
				// Compute X scale of the time bottom axis from our scale information.
				double scaleX = this.Scale;

				// Compute some approximate values.
				double right = this.RightBorder.Ticks / TimeSpan.TicksPerMillisecond;
				// left is RightBorder minus the window width in ms. Example: 800 px at Scale 0.01
				// px/ms is 80,000 ms before RightBorder.
				double left = ( this.RightBorder.Ticks - (long) ( context.DrawRect.Width * TimeSpan.TicksPerMillisecond / scaleX ) ) / TimeSpan.TicksPerMillisecond;
				context.MaxX = right;
				context.MinX = left;

				// Gives pixels per millisecond for the whole window, so it matches Scale up to
				// rounding.
				real_x_scale = Scales.XScale = context.DrawRect.Width / ( context.MaxX - context.MinX );
			}

			// This (context) - all subcomponents using it should set the MaxX and MinX in the BeforeDraw / BeforeInit functions themselves.
			GraphComponentContext ownerContext = this.ComponentContext;

			// Child components share this axis's X range.
			for( int i = 0; i < AggregatedComponents.Count; i++ )
			{
				GraphComponent child = AggregatedComponents[ i ];
				if( child != null && ownerContext != null )
				{
					GraphComponentContext childContext = child.ComponentContext;
					childContext.MaxX = ownerContext.MaxX;
					childContext.MinX = ownerContext.MinX;
				}
			}
		}

		public override void EraseBackground( System.Drawing.Graphics g )
		{
			if( this.Visible )
			{
				base.EraseBackground( g );
			}
		}

		public override void AdjustLayout( ref System.Drawing.Rectangle drawRect )
		{
			if( this.Visible )
			{
				base.AdjustLayout( ref drawRect );
			}
		}

		public BarGraphTimeBottomAxis( melretix.Serialization.Serializer serializer ) 
		{ 
			// We fix in Serialize method, not in the constructors.
			this._default_colors_are_initialized = true;

			Serialize( serializer );
		}

		public override void Serialize( melretix.Serialization.Serializer serializer ) 
		{ 
			serializer.StartElement( "BarGraphTimeBottomAxis" );
			{
				base.Serialize( serializer );
			}
			serializer.EndElement();
		}

		private enum Level { None, Year, Month, Day, Hour, Minute };

		///--------------------------------------------
		//
		//	Class LabelCollection
		//
		///--------------------------------------------
		private class LabelCollection : System.Collections.CollectionBase
		{
			public LabelCollection()
			{
			}

			public LabelCollection(Label[] items)
			{
				this.AddRange(items);
			}

			public LabelCollection(LabelCollection items)
			{
				this.AddRange(items);
			}

			public virtual void AddRange(Label[] items)
			{
				foreach (Label item in items)
				{
					this.List.Add(item);
				}
			}

			public virtual void AddRange(LabelCollection items)
			{
				foreach (Label item in items)
				{
					this.List.Add(item);
				}
			}

			public virtual void Add(Label value)
			{
				this.List.Add(value);
			}

			public virtual bool Contains(Label value)
			{
				return this.List.Contains(value);
			}

			public virtual int IndexOf(Label value)
			{
				return this.List.IndexOf(value);
			}

			public virtual void Insert(int index, Label value)
			{
				this.List.Insert(index, value);
			}

			public virtual Label this[int index] 
			{
				get { return (Label) this.List[index]; }
				set { this.List[index] = value; }
			}

			public virtual void Remove(Label value)
			{
				this.List.Remove(value);
			}

			public new virtual LabelCollection.Enumerator GetEnumerator()
			{
				return new LabelCollection.Enumerator(this);
			}

			public class Enumerator : System.Collections.IEnumerator 
			{
				public Enumerator(LabelCollection collection)
				{
					this.wrapped = ((System.Collections.CollectionBase)collection).GetEnumerator();
				}

				public Label Current 
				{ 
					get { return (Label) (this.wrapped.Current); } 
				}

				object System.Collections.IEnumerator.Current 
				{ 
					get { return (Label) (this.wrapped.Current); } 
				}

				public bool MoveNext()
				{
					return this.wrapped.MoveNext();
				}

				public void Reset()
				{
					this.wrapped.Reset();
				}

				private System.Collections.IEnumerator wrapped;
			}
		}

		///--------------------------------------------
		//
		//	Class Label
		//
		///--------------------------------------------
		private class Label
		{
			public Label( int x, string smallText, int smallWidth, string bigText, int bigWidth, Level level )
			{
				X = x;
				SmallText = smallText;
				BigText = bigText;
				Level = level;

				SmallWidth = smallWidth;
				BigWidth = bigWidth;
			}

			public Label( int x, string text, int width, Level level )
				: this( x, text, width, null, 0, level )
			{
			}

			public int X;
			public string BigText;
			public int BigWidth;
			public string SmallText;
			public int SmallWidth;
			public Level Level;
		}

	}
}
