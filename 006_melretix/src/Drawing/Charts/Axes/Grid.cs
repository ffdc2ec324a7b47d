/*
 * Draws a chart's background grid inside the component rectangle. It draws a horizontal line at
 * each coordinate in HorizontalGridTicks, a vertical line at each VerticalGridTicks coordinate
 * that lies strictly inside the rectangle, and, when PointGrid is set, a dot at every tick
 * intersection. When Fast is set, drawing goes through a GdiGraphics wrapper built for each Draw
 * call and native handles; otherwise it uses System.Drawing pens. Every style setter and Fast
 * raise _recache_gdi_objects, so the next Draw disposes the old handles and rebuilds pens and
 * handles before it draws. The first non-null context picks the default colors unless the
 * serializer constructor built the instance.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;

using melretix.Drawing.Charts.Components;
using melretix.Serialization;

namespace melretix.Drawing.Charts.Axes
{
	/// <summary>
	/// стилизованная оси-сетка для линейных осей
	/// </summary>
	[CustomSerializable("{5B068F94-8A4E-4902-BF33-67240298321B}")]
	public class Grid : GraphComponentDecorator, ICustomSerializable
	{
		/// <summary>
		/// Once true, later context changes leave the line colors alone. The serializer constructor
		/// sets it so that loaded colors survive.
		/// </summary>
		private bool _default_colors_are_initialized = false;

		/// <summary>
		/// Managed pens used when Fast is off; cache_gdi_objects rebuilds them on every recache.
		/// </summary>
		private Pen horizontal_line_pen;
		private Pen vertical_line_pen;

		/// <summary>
		/// Native handles exist only when cache_gdi_objects got a non-null GdiGraphics, that is,
		/// when the rebuild ran in fast mode. The brush fills point-grid circles.
		/// </summary>
		GdiHandle gdi_horizontal_line_pen;
		GdiHandle gdi_vertical_line_pen;
		GdiHandle gdi_brush;

		/// <summary>
		/// Starts true so the first Draw builds the pens before anything is drawn.
		/// </summary>
		bool _recache_gdi_objects = true;

		#region constructors
		/// <summary>
		/// Shared by both ordinary constructors. Colors are not set here; they stay default(Color)
		/// until a context arrives or the serializer supplies them.
		/// </summary>
		private void InternalConstruct()
		{
			HorizontalGridEnabled = true;
			VerticalGridEnabled = true;
			HorizontalGridLineWidth = 1;
			VerticalGridLineWidth = 1;
			HorizontalGridLineDashStyle = DashStyles.Dot;
			VerticalGridLineDashStyle = DashStyles.Dot;
		}

		public Grid() : base() { InternalConstruct(); }
		public Grid (GraphComponent aggComponent) : base (aggComponent) { InternalConstruct(); }
		#endregion

		#region Destructor
		/// <summary>
		/// Releases any native handles still held when the object is collected.
		/// </summary>
		~Grid()
		{
			delete_gdi_objects();
		}
		#endregion

		#region decorator stuff

		private void initialize_colors()
		{
			Color c;
			// A dark background gets a near-black gray; a light background or a missing context
			// gets a light gray. Horizontal and vertical lines get the same color.
			c = (ComponentContext != null) ?
				(ComponentContext.IsDarkBackground ? Color.FromArgb(22, 22, 22) : Color.FromArgb(240, 240, 240))
				: Color.FromArgb(240, 240, 240);
			HorizontalGridLineColor = c;
			VerticalGridLineColor = c;
			_default_colors_are_initialized = true;
		}

		/// <summary>
		/// Only the first non-null context after construction assigns colors, and it overwrites any
		/// colors set before that point.
		/// </summary>
		protected override void OnContextChanged()
		{
			if (!_default_colors_are_initialized)
				if (ComponentContext != null)
					initialize_colors();
		}
		#endregion

		/// <summary>
		/// Pens are rebuilt every time. The handles use the static GdiGraphics factories, so gdi
		/// serves only as a fast-mode switch. The brush takes the horizontal color, so point-grid
		/// circles are filled in that color.
		/// </summary>
		private void cache_gdi_objects(GdiGraphics gdi)
		{
			horizontal_line_pen = new Pen(this.HorizontalGridLineColor, (float)(this.HorizontalGridLineWidth));
			SetPenDash(horizontal_line_pen, HorizontalGridLineDashStyle);
			vertical_line_pen = new Pen(this.VerticalGridLineColor, (float)(this.VerticalGridLineWidth));
			SetPenDash(vertical_line_pen, VerticalGridLineDashStyle);
			if (gdi != null)
			{
				gdi_horizontal_line_pen = GdiGraphics.CreatePen(horizontal_line_pen);
				gdi_vertical_line_pen = GdiGraphics.CreatePen(vertical_line_pen);
				gdi_brush = GdiGraphics.CreateSolidBrush(this.HorizontalGridLineColor);
			}
		}

		private void delete_gdi_objects()
		{
			// All three handles are created together, so the horizontal pen handle stands for the
			// whole set.
			if (gdi_horizontal_line_pen != null)
			{
				gdi_horizontal_line_pen.Dispose();
				gdi_horizontal_line_pen = null;

				gdi_vertical_line_pen.Dispose();
				gdi_vertical_line_pen = null;

				gdi_brush.Dispose();
				gdi_brush = null;
			}
		}

		#region Fast(bool) - flushes all gdi handles

		/// <summary>
		/// Switching mode forces a rebuild, because the native handles exist only after a rebuild
		/// done in fast mode.
		/// </summary>
		public override bool Fast
		{
			get
			{
				return base.Fast;
			}
			set
			{
				base.Fast = value;
				_recache_gdi_objects = true;
			}
		}
		#endregion

		public override bool CanBeSelected
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Maps the chart's DashStyles values onto GDI+ DashStyle; any value not listed falls
		/// through to Solid.
		/// </summary>
		private void SetPenDash(Pen pen, DashStyles dashStyle)
		{
			switch (dashStyle)
			{
				case DashStyles.Dash:
					pen.DashStyle = DashStyle.Dash;
					break;
				case DashStyles.DashDot:
					pen.DashStyle = DashStyle.DashDot;
					break;
				case DashStyles.DashDotDot:
					pen.DashStyle = DashStyle.DashDotDot;
					break;
				case DashStyles.Dot:
					pen.DashStyle = DashStyle.Dot;
					break;
				default:
				case DashStyles.Solid:
					pen.DashStyle = DashStyle.Solid;
					break;
			}
		}

		#region drawing routine
		
		/// <summary>
		/// Рисования устуктуры графа
		/// </summary>
		public override void Draw (Graphics g)
		{
			Rectangle rect = ComponentRectangle;
			GraphComponentContext c = ComponentContext;
			if (c == null)
				return;

			// Read once so that setup, drawing and the finally block all agree on the mode.
			bool fast = Fast;

			GdiGraphics gdi = null;

			try
			{
				if (fast)
				{
					gdi = new GdiGraphics(g);
				}
				// Runs after gdi is created, so a rebuild triggered in fast mode also makes the
				// native handles.
				if (_recache_gdi_objects)
				{
					delete_gdi_objects();
					cache_gdi_objects(gdi);
					_recache_gdi_objects = false;
				}

				int x, y;

				// Рисуем горизонтальную сетку
				if ((this.HorizontalGridEnabled) && (HorizontalGridTicks != null))
				{
					// The pen is selected once and reused for every line.
					if (fast)
						gdi.SelectObject(gdi_horizontal_line_pen);

					for (int i = 0; i < HorizontalGridTicks.Count; i++)
					{
						// GDI+ ends the line at Right - 1; the GDI call ends at Right, because GDI
						// line drawing leaves out the last point. Both cover the same pixels.
						y = HorizontalGridTicks[i].Coordinate;
						if (!fast)
							g.DrawLine(horizontal_line_pen, rect.Left, y, rect.Right - 1, y);
						else
							gdi.DrawLine(rect.Left, y, rect.Right, y);

					}
				}

				// Рисуем вертикальную сетку
				if ((VerticalGridEnabled) && (VerticalGridTicks != null))
				{
					if (fast)
						gdi.SelectObject(gdi_vertical_line_pen);
					for (int i = 0; i < VerticalGridTicks.Count; i++)
					{
						x = VerticalGridTicks[i].Coordinate;
						// Ticks lying on either edge are skipped. With Left = 60 and Right = 400,
						// x = 60 is not drawn but x = 61 is. Horizontal lines get no such check.
						if (x >  rect.Left && x < rect.Right)
						{
							if (!fast)
								g.DrawLine(vertical_line_pen, x, rect.Top, x, rect.Bottom - 1);
							else
								gdi.DrawLine(x, rect.Top, x, rect.Bottom);
						}
					}
				}

				// Рисуем точечную координатную сетку
				if ((this.PointGrid) &&
					(HorizontalGridTicks != null) &&
					(VerticalGridTicks != null)
					)
				{
					// Dots reuse the horizontal line's color and width. For width 3, lHalf = 1, so
					// the GDI+ circle spans x-1 to x+2; for width 1, lHalf = 0.
					Color clr = this.HorizontalGridLineColor;
					int lineWidth = this.HorizontalGridLineWidth;
					int lHalf = (int)(lineWidth / 2.0f);
					if (fast)
					{
						gdi.SelectObject(gdi_horizontal_line_pen);
						gdi.SelectObject(gdi_brush);
					}
					for (int i = 0; i < HorizontalGridTicks.Count; i++)
					{
						y = HorizontalGridTicks[i].Coordinate;
						for (int k = 0; k < VerticalGridTicks.Count; k++)
						{
							x = VerticalGridTicks[k].Coordinate;

							if (!fast)
								g.DrawArc(horizontal_line_pen, x - lHalf, y - lHalf, lineWidth, lineWidth,
									0, 360);
							else
							{
								// Width 1 draws a single pixel. Otherwise a circle of radius lHalf
								// is drawn with the selected pen and brush, so width 2 gives
								// radius 1.
								if (HorizontalGridLineWidth == 1)
									gdi.DrawPixel(x, y, clr);
								else
									gdi.DrawCircle(x, y, lHalf);
							}
						}
					}
				}
			}
			finally
			{
				// Disposes the per-call wrapper even when drawing throws.
				if (fast)
					gdi.Dispose();
			}
		}
		#endregion

		#region AdjustLayout()
		/// <summary>
		/// The grid takes the whole remaining area and leaves drawRect unchanged, so components
		/// laid out after it keep the same space.
		/// </summary>
		public override void AdjustLayout(ref Rectangle drawRect)
		{
			ComponentRectangle = drawRect;
			//stops adjusting layout
		}
		#endregion

		#region serialization

		/// <summary>
		/// The flag is raised before reading so that the first context does not overwrite the
		/// loaded colors.
		/// </summary>
		public Grid(Serializer serializer)
		{
			_default_colors_are_initialized = true;
			this.Serialize(serializer);
		}

		/// <summary>
		/// The same method reads and writes: each DataElement receives the current value and its
		/// result is assigned back. Only widths, colors and dash styles pass through, in this fixed
		/// order.
		/// </summary>
		public virtual void Serialize (Serializer serializer)
		{
			serializer.StartElement("StyledLinearRightAxis");
			HorizontalGridLineWidth = serializer.DataElement("HorizontalGridLineWidth", HorizontalGridLineWidth);
			VerticalGridLineWidth = serializer.DataElement("VerticalGridLineWidth", VerticalGridLineWidth);
			HorizontalGridLineColor = serializer.DataElement("HorizontalGridLineColor", HorizontalGridLineColor);
			VerticalGridLineColor = serializer.DataElement("VerticalGridLineColor", VerticalGridLineColor);
			this.HorizontalGridLineDashStyle = (DashStyles)serializer.DataElement(
				"HorizontalGridLineDashStyle",
				HorizontalGridLineDashStyle,
				typeof(DashStyles)
				);
			this.VerticalGridLineDashStyle = (DashStyles)serializer.DataElement(
				"VerticalGridLineDashStyle",
				VerticalGridLineDashStyle,
				typeof(DashStyles)
				);
			serializer.EndElement();
		}

		#endregion

		#region properties

		/// <summary>
		/// отдельно смотрим - есть ли на данной оси
		/// горизонтальная и вертикальная сетки
		/// </summary>
		bool _HorizontalGridEnabled;
		/// <summary>
		/// Like every style setter here, this marks the cached drawing objects for rebuilding.
		/// </summary>
		public bool HorizontalGridEnabled
		{
			get { return _HorizontalGridEnabled; }
			set { _HorizontalGridEnabled = value; _recache_gdi_objects = true; }
		}

		bool _VerticalGridEnabled;
		public bool VerticalGridEnabled
		{
			get { return _VerticalGridEnabled; }
			set { _VerticalGridEnabled = value; _recache_gdi_objects = true; }
		}


		int _HorizontalGridLineWidth;
		public int HorizontalGridLineWidth
		{
			get { return _HorizontalGridLineWidth; }
			set { _HorizontalGridLineWidth = value; _recache_gdi_objects = true; }
		}

		int _VerticalGridLineWidth;
		public int VerticalGridLineWidth
		{
			get { return _VerticalGridLineWidth; }
			set { _VerticalGridLineWidth = value; _recache_gdi_objects = true; }
		}


		Color _HorizontalGridLineColor;
		public Color HorizontalGridLineColor
		{
			get { return _HorizontalGridLineColor; }
			set { _HorizontalGridLineColor = value; _recache_gdi_objects = true; }
		}

		Color _VerticalGridLineColor;
		public Color VerticalGridLineColor
		{
			get { return _VerticalGridLineColor; }
			set { _VerticalGridLineColor = value; _recache_gdi_objects = true; }
		}

		DashStyles _HorizontalGridLineDashStyle;
		public DashStyles HorizontalGridLineDashStyle
		{
			get { return _HorizontalGridLineDashStyle; }
			set { _HorizontalGridLineDashStyle = value; _recache_gdi_objects = true; }
		}

		DashStyles _VerticalGridLineDashStyle;
		public DashStyles VerticalGridLineDashStyle
		{
			get { return _VerticalGridLineDashStyle; }
			set { _VerticalGridLineDashStyle = value; _recache_gdi_objects = true; }
		}


		bool _PointGrid;
		/// <summary>
		/// точечная координатная сетка
		/// </summary>
		public bool PointGrid
		{
			get { return _PointGrid; }
			set { _PointGrid = value; _recache_gdi_objects = true; }
		}
		#endregion

		#region collection-dependent properties

		/// <summary>
		/// коллекция оказывающихся на экране горизонтальных меток
		/// </summary>
		public Collections.GridTickCollection HorizontalGridTicks;

		/// <summary>
		/// коллекция оказывающихся на экране вертикальных меток
		/// </summary>
		public Collections.GridTickCollection VerticalGridTicks;
		#endregion

	}
}
