/*
 * Draws a styled left value axis and computes its ticks in two passes for each frame. BeforeDraw
 * walks the context's Y range in Division steps, adds an extra tick at zero when the range crosses
 * it, drops ticks whose labels would overlap, and stores the survivors in GridTicks and a private
 * label list. Draw renders the axis line, one tick and one label per stored entry, then clears the
 * list, so every Draw needs a BeforeDraw first. AdjustYRanges derives Division from
 * AxisScale.CalculateAxisDivision, divided by ScaleDivisionDivider, and sets YScale to height
 * divided by range. Style setters mark cached pens and handles for rebuilding in the next Draw.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;

using melretix.Drawing.Charts.Components;
using melretix.Serialization;

namespace melretix.Drawing.Charts.Axes
{
	/// <summary>
	/// Summary description for StyledLinearLeftAxis.
	/// </summary>
	[CustomSerializable("{EBEDE7A6-F2BA-4e43-90CC-3E4AAD544F82}")]
	public class StyledLinearLeftAxis : LinearLeftAxis, ICustomSerializable
	{

		/// <summary>
		/// Raised by the first non-null context or by the serializer constructor; after that,
		/// context changes keep the current colors.
		/// </summary>
		private bool _default_colors_are_initialized = false;

		/// <summary>
		/// Rounds each tick value and turns it into label text; "0.####" shows at most four
		/// decimals.
		/// </summary>
		public AxisLabelFormatter LabelFormatter = new SimpleAxisLabelFormatter("0.####");

		/// <summary>
		/// делитель шага сетки. Например, 
		/// если установить ScaleDivisionDivider = 2, то шаг сетки станет в 2 раза меньше
		/// </summary>
		public double ScaleDivisionDivider = 1.0;

		#region constructors
		/// <summary>
		/// Sets the default style for both ordinary constructors. The serializer constructor skips
		/// this method and reads these values instead.
		/// </summary>
		private void InternalConstruct()
		{
			AxisWidth = 60;
			LineColor = Color.Black;
			LineWidth = 1;
			LabelFont = new Font("Arial", 12);
			LabelColor = Color.Black;
			LabelSpacing = 4;
			TickSize = 4;
			TickToLabelSpace = 4;
			SmoothingMode = SmoothingMode.None;
		}

		public StyledLinearLeftAxis() : base() { InternalConstruct(); }
		public StyledLinearLeftAxis (GraphComponent aggComponent) : base (aggComponent) { InternalConstruct(); }
		#endregion
		#region Destructor
		~StyledLinearLeftAxis()
		{
			delete_gdi_objects();
		}
		#endregion

		private bool _recache_gdi_objects = true;

		/// <summary>
		/// инициализация цветов - фона, рамки и прочего
		/// </summary>
		private void initialize_colors()
		{
			if (ComponentContext != null)
			{
				// A dark background gives a red axis line and white labels; a light background
				// gives black for both.
				this.LineColor = ComponentContext.IsDarkBackground ? Color.Red : Color.Black;
				this.LabelColor = ComponentContext.IsDarkBackground ? Color.White : Color.Black;
			}
		}

		protected override void OnContextChanged()
		{
			if (!_default_colors_are_initialized)
				if (ComponentContext != null)
				{
					initialize_colors();
					_default_colors_are_initialized = true;
				}
		}

		public override GraphComponentContext ComponentContext
		{
			get
			{
				return base.ComponentContext;
			}
			set
			{
				base.ComponentContext = value;
			}
		}

		#region flush-related - gdi-objects recreation
		/// <summary>
		/// The managed pen and brush are always rebuilt. Native handles are made only in fast mode,
		/// and the background brush there needs a non-null ComponentContext; Draw returns before
		/// this point when the context is null.
		/// </summary>
		private void cache_gdi_objects(GdiGraphics gdi)
		{
			axis_line_pen = new Pen(this.LineColor, (float)(this.LineWidth));
			strBrush = new SolidBrush(LabelColor);
			if (gdi != null)
			{
				gdi_axis_line_pen = GdiGraphics.CreatePen(axis_line_pen);
				gdi_label_font = GdiGraphics.CreateFont(LabelFont);
				gdi_back_brush = GdiGraphics.CreateSolidBrush(this.ComponentContext.BackColor);
			}
		}

		private void delete_gdi_objects()
		{
			// The pen, font and background handles are created together, so the pen handle stands
			// for all three.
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

		#endregion

		public override void BeforeDraw(Graphics g)
		{
			// The list is replaced every frame and consumed by Draw.
			_labels = new List<Label>();
			base.BeforeDraw(g);
			GraphComponentContext c = ComponentContext;
			if (c == null)
				return;

			// Snapshot of the range taken for the loop below.
			double cmax = c.MaxY;
			double cmin = c.MinY;

			bool fast = Fast;
			GdiGraphics gdi = null;

			try
			{
				if (fast)
				{
					gdi = new GdiGraphics(g);
				}

				if ((Scales.YScale != 0) && (Division > 0))
				{
					// When the range crosses zero, the step straddling it is drawn as 0 first,
					// then revisited. For example, with min -0.5, step 1 and max 3, the ticks are
					// 0, then -0.5, 0.5, 1.5 and 2.5.
					bool isZeroTaken = false;
					// первое отображаемое значение
					// temporary tick positioning value
					int firstY = int.MaxValue;
					// Holds the pixel y of the zero tick once it is placed; int.MaxValue means no
					// zero tick yet.
					this.GridTicks.Clear();
					// нижняя граница въезда в видимую область первого элемента
					int divisionHandling = int.MaxValue;

					for (double i = cmin; i <= cmax; i += Division)
					{
						int j;
						double i2 = 0;
						bool isZeroProcessingStep = false;
						if ((!isZeroTaken) && (i < 0) && ((i + Division) > 0))
						{
							i2 = i;
							i = 0; // выведет ноль на экран
							isZeroTaken = true;
							isZeroProcessingStep = true;
						}
						double i2_2 = LabelFormatter.GetRoundedValue(i);

						j = (int)c.GetY(i2_2);

						string val = LabelFormatter.ValueToString(i2_2);
						SizeF size;
						if (!fast)
							size = g.MeasureString(val, LabelFont);
						else
							size = gdi.MeasureString(val);
						// Skips ticks whose label would collide with the zero label. With a label
						// height of 14 and firstY = 200, j = 190 fails both tests (204 < 200 and
						// 176 > 200), so it is dropped.
						if ((j + size.Height < firstY) || (j - size.Height > firstY) || (firstY == int.MaxValue))
							if (j + size.Height < divisionHandling)
							{
								this.GridTicks.Add(new GridTick(j));
								_labels.Add(new Label()
								{
									Y = j,
									Text = val
								});
								divisionHandling = j;
							}
						if (isZeroProcessingStep)
						{
							firstY = j;
							// Sets i one step back so that the loop increment returns it to the
							// real value the zero tick replaced.
							i = i2 - Division;
						}
					}
				} //if ((Scales.YScale != 0) && (Division > 0))
			}
			finally
			{
				if (fast)
					gdi.Dispose();
			}
		}

		#region drawing routine

		/// <summary>
		/// Holds one tick: its pixel y and the text to draw beside it.
		/// </summary>
		private class Label
		{
			public int Y;
			public string Text;
		}

		private List<Label> _labels = null;

		/// <summary>
		/// Рисования устуктуры графа
		/// </summary>
		public override void Draw(Graphics g)
		{
			Rectangle rect = ComponentRectangle;
			GraphComponentContext c = ComponentContext;
			if (c == null)
				return;
			bool fast = Fast;
			GdiGraphics gdi = null;

			try
			{
				if (fast)
				{
					gdi = new GdiGraphics(g);
				}

				if (_recache_gdi_objects)
				{
					delete_gdi_objects();
					cache_gdi_objects(gdi);
					_recache_gdi_objects = false;
				}

				if (fast)
				{
					gdi.SelectObject(gdi_axis_line_pen);
					gdi.SelectObject(gdi_label_font);
					gdi.SetTextColor(LabelColor);
				}

				// A top-aligned axis spans its own rectangle; otherwise it spans the plot's
				// DrawRect.
				if (!WindowTopAligned)
				{
					if (!fast)
						g.DrawLine(axis_line_pen, rect.Right - 1, c.DrawRect.Top, rect.Right - 1, c.DrawRect.Bottom);
					else
						gdi.DrawLine(rect.Right - 1, c.DrawRect.Top, rect.Right - 1, c.DrawRect.Bottom);
				}
				else
				{
					if (!fast)
						g.DrawLine(axis_line_pen, rect.Right - 1, rect.Top, rect.Right - 1, rect.Bottom);
					else
						gdi.DrawLine(rect.Right - 1, rect.Top, rect.Right - 1, rect.Bottom);
				}

				for (int i = 0; i < _labels.Count; i++)
				{
					Label lbl = _labels[i];
					SizeF size;
					if (!fast)
						size = g.MeasureString(lbl.Text, LabelFont);
					else
						size = gdi.MeasureString(lbl.Text);

					if (!fast)
						g.DrawLine(axis_line_pen, rect.Right - TickSize, lbl.Y, rect.Right - 1, lbl.Y);
					else
						gdi.DrawLine(rect.Right - TickSize, lbl.Y, rect.Right - 1, lbl.Y);
					// The two paths place text at different offsets. With Right 60, TickSize 4,
					// TickToLabelSpace 4 and width 20, GDI+ draws at x 34 and GDI at x 31. The int
					// casts snap text to whole pixels.
					if (!fast)
						g.DrawString(lbl.Text, LabelFont, strBrush,
							(float)(int)(rect.Right - TickSize - TickToLabelSpace + 2 - size.Width),
							(float)(int)(lbl.Y - size.Height / 2)
						);
					else
						gdi.DrawString(lbl.Text,
							(int)(rect.Right - TickSize - TickToLabelSpace - size.Width - 1),
							(int)(lbl.Y - size.Height / 2)
						);
				}
			}
			finally
			{
				// The labels are cleared even when drawing throws, so stale ticks are never
				// redrawn.
				_labels = null;
				if (fast)
					gdi.Dispose();
			}
		}
		#endregion
		#region AdjustYRanges()
		public override void AdjustYRanges (System.Drawing.Graphics g)
		{
			GraphComponentContext c = this.ComponentContext;
			if (c != null)
			{
				string max = String.Format("{0}", c.MaxY);
				string min = String.Format("{0}", c.MinY);
				SizeF mr = g.MeasureString(max, LabelFont);
				SizeF mm = g.MeasureString(min, LabelFont);
				// высота максимального элемента определяет и высоту минимального
				int divHeight = (int)Math.Ceiling((mr.Height > mm.Height) ? mr.Height + LabelSpacing : mm.Height + LabelSpacing);

				// A top-aligned axis scales to its own height rather than to the plot's.
				int h = WindowTopAligned ? this.ComponentRectangle.Height : c.DrawRect.Height;
				// A divider of 2 halves the step. The scale is pixels per unit: h = 300 over a
				// range of 0 to 100 gives 3.
				this.Division = AxisScale.CalculateAxisDivision(c.MaxY, c.MinY, h, divHeight) / ScaleDivisionDivider;
				this.Scales.YScale = h / (c.MaxY - c.MinY);
			}
		}
		#endregion

		#region AdjustLayout()
		public override void AdjustLayout(ref Rectangle drawRect)
		{
			// The axis takes AxisWidth pixels from the left edge, and the remaining draw area
			// shrinks by the same amount.
			Rectangle r = drawRect;
			r.X = drawRect.Left;
			r.Width = this.AxisWidth;
			drawRect = new Rectangle(drawRect.Left + r.Width, drawRect.Top, drawRect.Width - r.Width, drawRect.Height);
			ComponentRectangle = r;
		}
		#endregion
		#region serialization

		/// <summary>
		/// InternalConstruct is skipped, so the style comes from the stream; SmoothingMode is not
		/// among the values read.
		/// </summary>
		public StyledLinearLeftAxis(Serializer serializer)
		{
			_default_colors_are_initialized = true;
			this.Serialize(serializer);
		}

		/// <summary>
		/// Reads or writes each value in this fixed order. WindowTopAligned, ScaleDivisionDivider
		/// and the formatter are not included.
		/// </summary>
		public virtual void Serialize (Serializer serializer)
		{
			serializer.StartElement("StyledLinearLeftAxis");
			AxisWidth = serializer.DataElement("AxisWidth", AxisWidth);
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

		#region properties

		int _AxisWidth;
		/// <summary>
		/// This setter, like those of LabelSpacing, TickSize and TickToLabelSpace, leaves the cache
		/// alone, because none of them is baked into a cached pen, brush or handle.
		/// </summary>
		public virtual int AxisWidth
		{
			get { return _AxisWidth; }
			set { _AxisWidth = value; }
		}

		int _LineWidth;
		public virtual int LineWidth
		{
			get { return _LineWidth; }
			set { _LineWidth = value; _recache_gdi_objects = true; }
		}

		Color _LineColor;
		public virtual Color LineColor
		{
			get { return _LineColor; }
			set { _LineColor = value; _recache_gdi_objects = true; }
		}

		Font _LabelFont;
		public virtual Font LabelFont
		{
			get { return _LabelFont; }
			set { _LabelFont = value; _recache_gdi_objects = true; }
		}

		Color _LabelColor;
		public virtual Color LabelColor
		{
			get { return _LabelColor; }
			set { _LabelColor = value; _recache_gdi_objects = true; }
		}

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

		int _LabelSpacing;
		public virtual int LabelSpacing
		{
			get { return _LabelSpacing; }
			set { _LabelSpacing = value; }
		}

		int _TickSize;
		/// <summary>
		/// Размер черточки на графике у числа.
		/// </summary>
		public virtual int TickSize
		{
			get { return _TickSize; }
			set { _TickSize = value; }
		}

		/// <summary>
		/// Расстояние между конком черточки и рисованной подписью
		/// </summary>
		int _TickToLabelSpace;
		public virtual int TickToLabelSpace
		{
			get { return _TickToLabelSpace; }
			set { _TickToLabelSpace = value; }
		}
		#endregion
		#region gdi-specific-stuff


		Pen axis_line_pen;
		SolidBrush strBrush;
		GdiHandle gdi_back_brush;
		GdiHandle gdi_axis_line_pen;
		GdiHandle gdi_label_font;

		#endregion

		/// <summary>
		/// When true, the axis line and the scaling height use this component's rectangle instead
		/// of the plot's DrawRect.
		/// </summary>
		public bool WindowTopAligned = false;
	}
}
