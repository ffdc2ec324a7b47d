/*
 * Draws a chart's bottom X axis: a line along the top edge of its rectangle, tick marks at each
 * division, and a value label centred under each tick. Drawing goes through System.Drawing, or
 * through a GdiGraphics wrapper when Fast is set. AdjustLayout takes AxisHeight pixels from the
 * bottom of the drawable area, AdjustXRanges measures the end labels to choose Division and
 * XScale, and Draw then steps from MinX to MaxX. Pens, brushes and GDI handles are cached and
 * rebuilt on the next Draw after any property that affects them changes.
 */
using melretix.Drawing.Charts.Components;

using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using melretix.Serialization;

namespace melretix.Drawing.Charts.Axes
{
	[CustomSerializable("{5AC83631-2843-4cd4-9483-08F7A4ED667F}")]
	public class StyledLinearBottomAxis : LinearBottomAxis, ICustomSerializable
	{
#region construction
		/// <summary>
		/// Shared defaults for the two ordinary constructors; the colour, width and font setters
		/// also mark the cache for rebuilding.
		/// </summary>
		private void InternalConstruct()
		{
			AxisHeight = 40;
			LineColor = Color.Black;
			LineWidth = 1;

			LabelFont = new Font("Arial", 12);
			LabelColor = Color.Black;
			LabelSpacing = 4;

			TickSize = 4;
			TickToLabelSpace = 4;

			SmoothingMode = SmoothingMode.None;
		}

		public StyledLinearBottomAxis()
		{
			InternalConstruct();
		}

		public StyledLinearBottomAxis(GraphComponent aggComponent) : base(aggComponent)
		{
			InternalConstruct();
		}

		/// <summary>
		/// The finalizer releases any GDI handles still held.
		/// </summary>
		~StyledLinearBottomAxis()
		{
			delete_gdi_objects();
		}

		/// <summary>
		/// A dark background gives a red line and white labels; otherwise both are black.
		/// </summary>
		void initialize_colors()
		{
			if (ComponentContext != null)
			{
				LineColor = ComponentContext.IsDarkBackground ? Color.Red : Color.Black;
				LabelColor = ComponentContext.IsDarkBackground ? Color.White : Color.Black;
			}
		}

		protected override void OnContextChanged ()
		{
			// Runs once only, so later context changes do not overwrite colours that were set
			// after the first change.
			if (
				!_default_colors_are_initialized && 
				ComponentContext != null
			)
			{
				initialize_colors();

				_default_colors_are_initialized = true;
			}
		}

		/// <summary>
		/// The managed pen and brush are always rebuilt, but GDI handles exist only when a
		/// GdiGraphics is passed, which happens only in fast mode.
		/// </summary>
		void cache_gdi_objects(GdiGraphics gdi)
		{
			axis_line_pen = new Pen(LineColor, LineWidth);
			strBrush = new SolidBrush(LabelColor);

			if (gdi != null)
			{
				gdi_axis_line_pen = GdiGraphics.CreatePen(axis_line_pen);
				gdi_label_font = GdiGraphics.CreateFont(LabelFont);
				gdi_back_brush = GdiGraphics.CreateSolidBrush(ComponentContext.BackColor);
			}
		}

		void delete_gdi_objects()
		{
			// Only the pen handle is tested because cache_gdi_objects creates all three handles
			// together.
			if (gdi_axis_line_pen != null)
			{
				gdi_axis_line_pen.Dispose();
				gdi_axis_line_pen = null;
				gdi_label_font.Dispose();
				gdi_label_font = null;
				gdi_back_brush.Dispose();
				gdi_back_brush = null;
			}
		}

		bool _default_colors_are_initialized;
		/// <summary>
		/// Starts true so the first Draw builds the cache.
		/// </summary>
		bool _recache_gdi_objects = true;
		Pen axis_line_pen = null;
		SolidBrush strBrush = null;
		GdiHandle
			gdi_axis_line_pen = null,
			gdi_label_font = null,
			gdi_back_brush = null;
#endregion

        public AxisLabelFormatter LabelFormatter = new SimpleAxisLabelFormatter("0.####");

		public override GraphComponentContext ComponentContext
		{
			get {return base.ComponentContext;}
			set {base.ComponentContext = value;}
		}

		public override void Draw(Graphics g)
		{
			Rectangle rect = ComponentRectangle;
			GraphComponentContext context = ComponentContext;
			if (context == null)
				return;

			bool fast = this.Fast;
			GdiGraphics gdi = null;
			try
			{
				// Setup the gdi objects if required
				if (fast)
					gdi = new GdiGraphics(g);
				// Old handles are released before new ones are made, so a rebuild does not leak
				// them.
				if (_recache_gdi_objects)
				{
					delete_gdi_objects();
					cache_gdi_objects(gdi);
					_recache_gdi_objects = false;
				}
				// Select gdi objects
				if (fast)
				{
					gdi.SelectObject(gdi_axis_line_pen);
					gdi.SelectObject(gdi_label_font);
					gdi.SetTextColor(LabelColor);
				}

				// Draw the main axis line
				if (!fast)
					g.DrawLine(axis_line_pen, rect.Left, rect.Top, rect.Right, rect.Top);
				else
					gdi.DrawLine(rect.Left, rect.Top, rect.Right, rect.Top);
				
				// Calculate starting points.
				double maxX = context.MaxX;
				double minX = context.MinX;
				
				// A Division of zero or less would never advance the loop below.
				if (Scales.XScale != 0 && Division > 0)
				{
					// When the range crosses zero, the step that crosses it is replaced by exactly
					// 0. With MinX -7 and Division 5, the steps are -7 and then 0 instead of -2.
					// The loop then rewinds, so -2, 3 and 8 follow.
					bool removed_label=false;
					int label_pos = int.MaxValue;

					GridTicks.Clear();

					for (double val = minX; val <= maxX; val += Division)
					{
						int pos;
						double prev_val = 0;
						bool skipped_zero = false;
                        if (!removed_label && val < 0 && val + Division > 0)
						{
							prev_val = val;
							val = 0;
							removed_label = true;
							skipped_zero = true;
						}
						pos = (int)context.GetX(val);

                        string s = LabelFormatter.ValueToString(val);

						SizeF strSize;
						if (!fast)
							strSize = g.MeasureString(s, LabelFont);
						else
							strSize = (SizeF)gdi.MeasureString(s);
						
						//Draw the division line
						if (pos + strSize.Width < label_pos || pos - strSize.Width > label_pos || label_pos == int.MaxValue)
						{
							GridTicks.Add(new GridTick(pos));

							//Draw vertical division line
							if (!fast)
							{
								// GDI line drawing leaves out the end pixel, so the GDI+ path ends
								// one pixel earlier to give the same visible tick length.
								g.DrawLine(
									axis_line_pen, 
									pos, 
									rect.Top, 
									pos, 
									rect.Top + TickSize - 1
								);
							}
							else
							{
								gdi.DrawLine(
									pos, 
									rect.Top, 
									pos, 
									rect.Top + TickSize
								);
							}

							//Draw the divison identifier label
							if (!fast)
							{
								// The double cast snaps the label's left edge to a whole pixel.
								g.DrawString(
									s, 
									LabelFont, 
									strBrush, 
									(float)(int)(pos - strSize.Width / 2), 
									rect.Top + TickSize + TickToLabelSpace - 2
								);
							}
							else
							{
								gdi.DrawString(
									s, 
									(int)(pos - strSize.Width / 2), 
									rect.Top + TickSize + TickToLabelSpace
								);
							}
						}
						
						// After zero is drawn, val is set one Division below the skipped step, so
						// the loop increment returns to that step and draws it next.
						if (skipped_zero)
						{
							label_pos = pos;
							val = prev_val - Division;
						}
					}
				}
			}
			finally
			{
				if (fast && gdi != null)
				gdi.Dispose();
			}
		}

		public override void AdjustXRanges(Graphics g)
		{
			base.AdjustXRanges(g);

			//Calc the width of the widest end label to derive the axis division
			GraphComponentContext ctx;
			ctx = ComponentContext;
			if (ctx != null)
			{
				// End labels are measured with default number formatting, not with LabelFormatter.
				string strReal = string.Format("{0}", ctx.MaxX);
				string strVirt = string.Format("{0}", ctx.MinX);
				SizeF strRealSize = g.MeasureString(strReal, LabelFont);
				SizeF strVirtSize = g.MeasureString(strVirt, LabelFont);
				// Width of the wider end label plus LabelSpacing, rounded up to whole pixels.
				int maxLabelSpacing = (int)System.Math.Ceiling((strRealSize.Width > strVirtSize.Width) ? strRealSize.Width + LabelSpacing : strVirtSize.Width + LabelSpacing);
				int width = ctx.DrawRect.Width;
                Division = AxisScale.CalculateAxisDivision(ctx.MaxX, ctx.MinX, width, maxLabelSpacing);
				// Pixels per unit: a width of 400 over a range of 0 to 100 gives 4. Equal MinX and
				// MaxX give an infinite value rather than an exception, because this is
				// floating-point division.
				Scales.XScale = width / (ctx.MaxX - ctx.MinX);
			}
		}

		public override void AdjustLayout(ref Rectangle drawRect)
		{
			// With drawRect at Y 0 and height 300 and an AxisHeight of 40, the axis gets Y 260 and
			// height 40, and drawRect shrinks to height 260.
			Rectangle rect = drawRect;
			rect.Height = AxisHeight;
			rect.Y = drawRect.Bottom - AxisHeight;

			// Remove my rect from the drawable area
			drawRect = new Rectangle(
				drawRect.Left, 
				drawRect.Top, 
				drawRect.Width, 
				drawRect.Height - rect.Height);

			// Set the new rect
			ComponentRectangle = rect;
		}

		#region serialization
		/// <summary>
		/// Marking the colours as initialized stops OnContextChanged from replacing the loaded
		/// colours.
		/// </summary>
		public StyledLinearBottomAxis(Serializer serializer)
		{
			_default_colors_are_initialized = true;
			Serialize(serializer);
		}
		/// <summary>
		/// The same method saves and loads: each DataElement call receives the current value and
		/// the result is assigned back.
		/// </summary>
		public virtual void Serialize(Serializer serializer)
		{
			serializer.StartElement("StyledLinearBottomAxis");
			AxisHeight = serializer.DataElement("AxisHeight", AxisHeight);
			LineWidth = serializer.DataElement("LineWidth", LineWidth);
			LineColor = serializer.DataElement("LineColor", LineColor);
			LabelFont = serializer.DataElement("LabelFont", LabelFont);
			LabelSpacing = serializer.DataElement("LabelSpacing", LabelSpacing);
			LabelColor = serializer.DataElement("LabelColor", LabelColor);
			TickSize = serializer.DataElement("TickSize", TickSize);
			TickToLabelSpace = serializer.DataElement("TickToLabelSpace", TickToLabelSpace);
			serializer.EndElement();
		}
		#endregion

		#region Public Properties
		public override bool Fast
		{
			get {return base.Fast;}
			set
			{
				base.Fast = value;
				// Switching mode changes whether GDI handles are needed, so the cache is rebuilt.
				_recache_gdi_objects = true;
			}
		}

		int _AxisHeight;
		/// <summary>
		/// This setter and the spacing and tick setters below do not affect cached objects, so they
		/// do not mark the cache for rebuilding.
		/// </summary>
		public virtual int AxisHeight {get {return _AxisHeight;} set { _AxisHeight = value;}}

		int _LineWidth;
		public virtual int LineWidth {get {return _LineWidth;} set { _LineWidth = value; _recache_gdi_objects = true;}}

		Color _LineColor;
		public virtual Color LineColor {get {return _LineColor;} set { _LineColor = value; _recache_gdi_objects = true;}}

		Font _LabelFont;
		public virtual Font LabelFont {get {return _LabelFont;} set { _LabelFont = value; _recache_gdi_objects = true;}}

		Color _LabelColor;
		public virtual Color LabelColor {get {return _LabelColor;} set { _LabelColor = value; _recache_gdi_objects = true;}}
		
		int _LabelSpacing;
		public virtual int LabelSpacing{get {return _LabelSpacing;} set { _LabelSpacing = value;}}

		int _TickSize;
		public virtual int TickSize {get {return _TickSize;} set { _TickSize = value;}}

		int _TickToLabelSpace;
		public virtual int TickToLabelSpace {get {return _TickToLabelSpace;} set { _TickToLabelSpace = value;}}
#endregion

	}
}
