/*
 * Draws a data series as a histogram, either thin vertical lines or columns of a set width, each
 * running from the zero baseline to the point's value. Every user setting lives in a string-keyed
 * property table that the public properties read and write. update_cached_properties copies those
 * settings into private fields, pens and brushes. It then calls update_properties_state, which
 * decides which settings are shown or editable, picks the Y-scale context and marks the native GDI
 * pen and brush for rebuilding. Once the table's SetValue event is hooked, every property change
 * repeats that chain. Draw and UpdateRangeY both walk the points backwards from the right edge of
 * the view, pairing each point's X with the Y of the point displace positions later.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using melretix.Drawing.Charts.Components.Collections;
using melretix.Serialization;
using melretix.Windows.Forms;

namespace melretix.Drawing.Charts.Components
{
	[CustomSerializable("{884D9FDB-AFAD-411d-8AAF-295C5735F41D}")]
	public class HistogramGraph : GraphComponentDecorator, IConfigurableProperties, ICustomSerializable, IScale
	{
		public HistogramGraph()
		{
			internal_construct();
		}

		public HistogramGraph(GraphComponent aggComponent) : base(aggComponent)
		{
			internal_construct();
		}

		/// <summary>
		/// Registers every setting in the property table under a display name and category, then
		/// fills each one with a default, so the typed getters below always find a value to cast.
		/// </summary>
		private void create_properties()
		{
			configurable_properties.Properties.Add(new PropertySpec("Transparency Percent", typeof(float), "Layer"));
			configurable_properties.Properties.Add(new PropertySpec("Use Antialiasing", typeof(YesNoEnum), "Layer"));
			configurable_properties.Properties.Add(new PropertySpec("Scale Type", typeof(ScaleTypes), "Scaling"));
			configurable_properties.Properties.Add(new PropertySpec("Max Y", typeof(double), "Scaling"));
			configurable_properties.Properties.Add(new PropertySpec("Min Y", typeof(double), "Scaling"));
			configurable_properties.Properties.Add(new PropertySpec("Dash Style", typeof(DashStyles), "Histogram"));
			configurable_properties.Properties.Add(new PropertySpec("Displace", typeof(int), "Histogram"));
			configurable_properties.Properties.Add(new PropertySpec("Style", typeof(HistogramStyles), "Histogram"));
			configurable_properties.Properties.Add(new PropertySpec("Border Color", typeof(Color), "Histogram"));
			configurable_properties.Properties.Add(new PropertySpec("Color", typeof(Color), "Histogram"));
			configurable_properties.Properties.Add(new PropertySpec("Fill", typeof(YesNoEnum), "Histogram"));
			configurable_properties.Properties.Add(new PropertySpec("Width", typeof(int), "Histogram"));
			configurable_properties.Properties.Add(new PropertySpec("Hatch Style", typeof(HatchStyle), "Histogram"));
			configurable_properties.Properties.Add(new PropertySpec("Hatch color of lines", typeof(Color), "Histogram"));
			configurable_properties.Properties.Add(new PropertySpec("Hatch color of spaces between the lines", typeof(Color), "Histogram"));
			configurable_properties.Properties.Add(new PropertySpec("Hatch", typeof(YesNoEnum), "Histogram"));
			configurable_properties.Properties.Add(new PropertySpec("Force Zero Minimum", typeof(YesNoEnum), "Histogram"));

			HistogramBorderColor = Color.Empty;
			HistogramFillColor = Color.Empty;
			HistogramHatchColorBetween = Color.Empty;
			HistogramHatchColorOfLines = Color.Empty;
			GraphTransparency = 0f;
			UseAntialiasing = YesNoEnum.No;
			ScaleType = ScaleTypes.Screen;
			MaxYScale = MinYScale = 0;
			DashStyle = DashStyles.Solid;
			HistogramDisplace = 0;
			HistogramStyle = HistogramStyles.Line;
			HistogramFill = YesNoEnum.Yes;
			HistogramWidth = 1;
			HistogramHatchStyle = HatchStyle.Cross;
			HistogramHatch = YesNoEnum.No;
			HistogramForceZeroMinimum = YesNoEnum.Yes;

			// Replaces the four Empty placeholders above with red.
			initialize_colors();

			// Validators reject edits outside the allowed ranges: transparency from 0 to 100, Max
			// Y above Min Y, Min Y below Max Y, and width at least 1.
			configurable_properties.Properties["Transparency Percent"].Validate += OnTransparencyPercentValidate;
			configurable_properties.Properties["Max Y"].Validate += OnMaxYScaleValidate;
			configurable_properties.Properties["Min Y"].Validate += OnMinYScaleValidate;
			configurable_properties.Properties["Width"].Validate += OnHistogramWidthValidate;

			// Max Y and Min Y stay hidden until the scale type becomes UserDefined;
			// update_properties_state switches them on.
			configurable_properties.Properties["Max Y"].IsBrowsable = false;
			configurable_properties.Properties["Min Y"].IsBrowsable = false;
		}

		private void initialize_colors()
		{
			Color c = Color.Red;
			HistogramBorderColor = c;
			HistogramFillColor = c;
			HistogramHatchColorOfLines = c;
			HistogramHatchColorBetween = c;
		}

		/// <summary>
		/// On the first call with a context, unless the graph was loaded by the serializer
		/// constructor, the colors are reset to red and SetValue is subscribed; the flag keeps the
		/// handler from being added twice. Every call rebuilds the cached settings.
		/// </summary>
		protected override void OnContextChanged()
		{
			if (_default_colors_are_initialized == false && ComponentContext != null)
			{
				_default_colors_are_initialized = true;
				initialize_colors();
				configurable_properties.SetValue += configurable_properties_SetValue;
			}

			update_cached_properties();
		}

		private void internal_construct()
		{
			create_properties();
		}

		/// <summary>
		/// Releases the native pen and brush if they were ever created.
		/// </summary>
		~HistogramGraph()
		{
			delete_gdi_objects();
		}

		/// <summary>
		/// With width 1 the native pen copies line_pen and keeps its dash style. Wider histograms
		/// are drawn as native rectangles, so they get a solid 1-pixel outline in the line color,
		/// and the brush supplies the fill.
		/// </summary>
		private void cache_gdi_objects(GdiGraphics gdi)
		{
			if (gdi != null)
			{
				if (histogram_width == 1)
					gdi_line_pen = GdiGraphics.CreatePen(line_pen);
				else
					gdi_line_pen = GdiGraphics.CreatePen(GdiGraphics.PenStyles.PS_SOLID, 1, line_pen.Color);
				gdi_line_brush = GdiGraphics.CreateSolidBrush(histogram_fill_color);
			}
		}

		/// <summary>
		/// Only the pen is tested because cache_gdi_objects creates the pen and brush together, so
		/// both are set or both are null.
		/// </summary>
		private void delete_gdi_objects()
		{
			if (gdi_line_pen != null)
			{
				gdi_line_pen.Dispose();
				gdi_line_pen = null;
				gdi_line_brush.Dispose();
				gdi_line_brush = null;
			}
		}

		/// <summary>
		/// Walks the points from the right edge of the view leftwards and draws one bar per point
		/// until x falls left of the drawing area. It uses GDI+ on g, or native GDI calls when Fast
		/// is set.
		/// </summary>
		public override void Draw(Graphics g)
		{
			// Selection grips are rebuilt on every draw, but only while the graph is selected.
			bool have_gdi_selection = IsSelected;
			if (have_gdi_selection)
				SelectionGrips = new System.Collections.Generic.List<Point>();
		
			GraphComponentContext context = ComponentContext;
			if (DataPoints.Count == 0)
				return;

			Rectangle area = context.DrawRect;

			// Starting at Count-1-displace keeps i+displace inside the list. For example, with 10
			// points and displace 2, i starts at 7 and is paired with the Y of point 9.
			int i = Math.Min(DataPoints.Count - 1, DataPoints.Count - 1 - displace);
			// Moves left while the previous point is still at or beyond the right edge, so i ends
			// on the first point past that edge. For example, with X = 0..9 and RightX 5.5, i
			// stops at 6.
			for (double right_x = context.RightX; i >= 1 && DataPoints[i - 1].X >= right_x; i--)
				;
            
			// Nothing is drawn unless at least one earlier point exists and the displaced index
			// stays positive.
			if (i + displace > 0 && i > 0)
			{
				bool have_gdi_optimizations = fast;

				GdiGraphics gdi_graphics = null;
				double x, y;
				try
				{
					if (have_gdi_optimizations)
						gdi_graphics = new GdiGraphics(g);

					// The flag is cleared only on the GDI path, so GDI+ drawing leaves the rebuild
					// pending until Fast is used.
					if (_recache_gdi_objects)
					{
						if (have_gdi_optimizations)
						{
							delete_gdi_objects();
							cache_gdi_objects(gdi_graphics);
							_recache_gdi_objects = false;
						}
					}

					if (have_gdi_optimizations)
					{
						gdi_graphics.SelectObject(gdi_line_pen);
						// The brush is needed for filled shapes and for every wide rectangle,
						// because the native path draws width > 1 as filled rectangles.
						if (histogram_fill == YesNoEnum.Yes || histogram_width != 1)
							gdi_graphics.SelectObject(gdi_line_brush);
					}

					// prev_xnova starts at MaxValue, so the first drawn point always gets a
					// selection grip.
					x = double.MaxValue;
					var prev_xnova = x;
					while (i + displace >= 0 && i >= 0)
					{
						DataPoint dp = (DataPoint)DataPoints[i];

						x = context.GetX(dp.X);

						// Screen Y grows downwards. Without forcing a zero minimum, a baseline
						// below the drawing area is clamped to area.Bottom, so bars start at the
						// bottom edge.
						double y0 = force_zero_minimum
					            	? (int) context.GetY(0)
					            	: Math.Min((int) context.GetY(0), area.Bottom);

						// A NaN x or one left of the area ends the walk, since every earlier point
						// lies further left.
						if (double.IsNaN(x) || !(x >= area.Left))
							break;

						// X comes from point i and Y from point i+displace, which shifts the
						// values sideways by displace positions.
						y = context.GetY(DataPoints[i + displace].Y);

						// Positive when the value lies above the baseline; for values below zero h
						// is negative and the rectangle extends from the baseline downwards.
						int h = (int)(y0 - y);
			
						if (histogram_width > 1)
						{
							switch (histogram_style)
							{
								case HistogramStyles.Column:
									// GDI+ draws the border with width-1 because DrawRectangle
									// covers one pixel more than its width, so the outline spans
									// histogram_width pixels. Native DrawRectangle takes left,
									// top, right and bottom corners instead of a size.
									if (have_gdi_optimizations == false)
									{
										if (histogram_fill == YesNoEnum.Yes)
											g.FillRectangle(cur_brush, (int)(x - histogram_width / 2), (int)Math.Min(y, y0), histogram_width, Math.Abs(h));
										g.DrawRectangle(hist_pen, (int)x - histogram_width / 2, (int)Math.Min(y, y0), histogram_width - 1, Math.Abs(h));
									}
									else
										gdi_graphics.DrawRectangle((int)Math.Ceiling(x - (float)histogram_width / 2), (int)y,
																   (int)Math.Ceiling(x + (float)histogram_width / 2), (int)(y + h));
									break;
								case HistogramStyles.Line:
									// On the native path the end Y gets +1 because GDI line
									// drawing stops one pixel short of the end point.
									if (have_gdi_optimizations == false)
										g.DrawLine(line_pen, (int)x, (int)y, (int)x, (int)y0);
									else if (histogram_width == 1)
										gdi_graphics.DrawLine((int)x, (int)y, (int)x, (int)y0 + 1);
									else
										gdi_graphics.DrawRectangle((int)Math.Ceiling(x - (float)histogram_width / 2), (int)y,
																   (int)Math.Ceiling(x + (float)histogram_width / 2), (int)(y + h));
									break;
							}
						}
						else
						{
							if (have_gdi_optimizations == false)
								g.DrawLine(line_pen, (int)x, (int)y, (int)x, (int)y0);
							else
								gdi_graphics.DrawLine((int)x, (int)y, (int)x, (int)y0 + 1);
						}

						// Grips are spaced at least 32 pixels apart. For example, points at x =
						// 300, 290 and 265 give grips at 300 and 265 only.
						if(have_gdi_selection)
						{
							if(prev_xnova - x >= 32)
							{
								SelectionGrips.Add(new Point((int)x, (int)y));
								prev_xnova = x;
							}
						}

						--i;
					}
				}
				finally
				{
					// Only the native wrapper is created here; g belongs to the caller.
					if (have_gdi_optimizations)
					{
						gdi_graphics.Dispose();
					}
				}
			}
		}

		/// <summary>
		/// Takes the first point as the X minimum and the last as the maximum, so it relies on
		/// points ordered by X. It only ever widens the shared context range.
		/// </summary>
		public override void UpdateRangeX()
		{
			if (DataPoints.Count > 0)
			{
				GraphComponentContext context = ComponentContext;
				max_x = DataPoints[DataPoints.Count - 1].X;
				min_x = DataPoints[0].X;
				if (ComponentContext != null)
				{
					if (max_x > context.MaxX)
						context.MaxX = max_x;

					if (min_x < context.MinX)
						context.MinX = min_x;
				}
			}
		}

		/// <summary>
		/// Chooses the Y range by scale type, then writes it into the context. Screen and
		/// EntireData always overwrite the context; the other types only widen it.
		/// </summary>
		public override void UpdateRangeY()
		{
			GraphComponentContext context = ComponentContext;
			if (context != null)
			{
				if (scale_type == ScaleTypes.UserDefined)
				{
					max_y = MaxYScale;
					min_y = MinYScale;
				}
				else if (scale_type == ScaleTypes.Parent)
				{
					max_y = context.MaxY;
					min_y = context.MinY;
				}
				else
				{
					if (scale_type == ScaleTypes.EntireData)
					{
						if (DataPoints.Count > 0)
						{
							max_y = DataPoints.MaxY;
							min_y = DataPoints.MinY;
						}
						else
							max_y = min_y = 0;
					}
					else
					{
						// Shared starts from the context range and extends it; Screen starts from
						// inverted extremes, so the first visible point sets both.
						if (scale_type == ScaleTypes.Shared)
						{
							max_y = context.MaxY;
							min_y = context.MinY;
						}
						else
						{
							max_y = double.MinValue;
							min_y = double.MaxValue;
						}

						// Unlike Draw, this stops on the last point at or before the right edge,
						// so the point just past the edge does not affect the range.
						int i = Math.Min(DataPoints.Count - 1, DataPoints.Count - 1 - displace);
						for (double right_x = context.RightX; i >= 0 && DataPoints[i].X > right_x; i--)
							;

						// Scans leftwards until a point falls left of x = 0. A NaN x skips its
						// point and also ends the loop, because NaN > 0 is false.
						for (double x = double.MaxValue; i + displace >= 0 && x > 0 && i >= 0; --i)
						{
							x = context.GetX(((DataPoint) DataPoints[i]).X);
							if (double.IsNaN(x) == false)
							{
								if (x < 0)
									break;

								double y = DataPoints[i + displace].Y;
								if (y > max_y)
									max_y = y;
								if (y < min_y)
									min_y = y;
							}
						}
					}
				}

				if (max_y > context.MaxY || scale_type == ScaleTypes.Screen || scale_type == ScaleTypes.EntireData)
				{
					context.MaxY = max_y;
				}

				// With force_zero_minimum the minimum is capped at 0. For example, min_y 5 gives
				// 0, while min_y -3 stays -3.
				if (min_y < context.MinY || scale_type == ScaleTypes.Screen || scale_type == ScaleTypes.EntireData)
				{
					context.MinY = (force_zero_minimum == true) ? Math.Min(min_y, 0) : min_y;
				}
			}
		}

		/// <summary>
		/// The drawing rectangle is passed to the context only when there are points to draw.
		/// </summary>
		public override void AdjustLayout(ref Rectangle drawRect)
		{
			if (DataPoints != null && DataPoints.Count > 0)
			{
				GraphComponentContext context = ComponentContext;
				if (context != null)
					context.DrawRect = drawRect;
			}

			// Converts percent to a fraction: 50 becomes 0.5.
			Transparency = GraphTransparency / 100.0f;

			if (UseAntialiasing == YesNoEnum.Yes)
				SmoothingMode = SmoothingMode.AntiAlias;
			else
				SmoothingMode = SmoothingMode.None;
		}

		public float GraphTransparency
		{
			get { return (float) configurable_properties["Transparency Percent"]; }
			set
			{
				// An out-of-range value stores the current Transparency instead of the requested
				// one.
				if (value >= 0 && value <= 100)
					configurable_properties["Transparency Percent"] = value;
				else
					configurable_properties["Transparency Percent"] = Transparency;
			}
		}

		private void OnTransparencyPercentValidate(object sender, PropertySpecValidateEventArgs e)
		{
			float new_value = (float) e.NewValue;
			if (new_value >= 0 && new_value <= 100)
				e.Correct = true;
			else
				e.Correct = false;
		}

		public YesNoEnum UseAntialiasing
		{
			get { return (YesNoEnum) configurable_properties["Use Antialiasing"]; }
			set { configurable_properties["Use Antialiasing"] = value; }
		}

		public ScaleTypes ScaleType
		{
			get { return (ScaleTypes) configurable_properties["Scale Type"]; }
			set { configurable_properties["Scale Type"] = value; }
		}

		public double MaxYScale
		{
			get { return (double) configurable_properties["Max Y"]; }
			set { configurable_properties["Max Y"] = value; }
		}

		private void OnMaxYScaleValidate(object sender, PropertySpecValidateEventArgs e)
		{
			e.Correct = (double) e.NewValue > MinYScale;
		}

		public double MinYScale
		{
			get { return (double) configurable_properties["Min Y"]; }
			set { configurable_properties["Min Y"] = value; }
		}

		private void OnMinYScaleValidate(object sender, PropertySpecValidateEventArgs e)
		{
			e.Correct = (double) e.NewValue < MaxYScale;
		}

		public DashStyles DashStyle
		{
			get { return (DashStyles) configurable_properties["Dash Style"]; }
			set { configurable_properties["Dash Style"] = value; }
		}

		public enum HistogramStyles
		{
			Line,
			Column
		} ;

		public HistogramStyles HistogramStyle
		{
			get { return (HistogramStyles) configurable_properties["Style"]; }
			set { configurable_properties["Style"] = value; }
		}

		public Color HistogramBorderColor
		{
			get { return (Color) configurable_properties["Border Color"]; }
			set { configurable_properties["Border Color"] = value; }
		}

		public Color HistogramFillColor
		{
			get { return (Color) configurable_properties["Color"]; }
			set { configurable_properties["Color"] = value; }
		}

		public YesNoEnum HistogramFill
		{
			get { return (YesNoEnum) configurable_properties["Fill"]; }
			set { configurable_properties["Fill"] = value; }
		}

		public HatchStyle HistogramHatchStyle
		{
			get { return (HatchStyle) configurable_properties["Hatch Style"]; }
			set { configurable_properties["Hatch Style"] = value; }
		}

		public Color HistogramHatchColorOfLines
		{
			get { return (Color) configurable_properties["Hatch color of lines"]; }
			set { configurable_properties["Hatch color of lines"] = value; }
		}

		public Color HistogramHatchColorBetween
		{
			get { return (Color) configurable_properties["Hatch color of spaces between the lines"]; }
			set { configurable_properties["Hatch color of spaces between the lines"] = value; }
		}

		public YesNoEnum HistogramHatch
		{
			get { return (YesNoEnum) configurable_properties["Hatch"]; }
			set { configurable_properties["Hatch"] = value; }
		}

		public int HistogramWidth
		{
			get { return (int) configurable_properties["Width"]; }
			set { configurable_properties["Width"] = value; }
		}

		private void OnHistogramWidthValidate(object sender, PropertySpecValidateEventArgs e)
		{
			e.Correct = (int) e.NewValue >= 1;
		}

		public YesNoEnum HistogramForceZeroMinimum
		{
			get { return (YesNoEnum) configurable_properties["Force Zero Minimum"]; }
			set { configurable_properties["Force Zero Minimum"] = value; }
		}

		/// <summary>
		/// Writes both the field and the table entry, because update_cached_properties reloads
		/// displace from the table.
		/// </summary>
		public int HistogramDisplace
		{
			get { return displace; }
			set
			{
				displace = value;
				configurable_properties["Displace"] = value;
			}
		}

		/// <summary>
		/// Recomputes which settings are visible or editable, picks the Y-scale context and flags
		/// the native objects for rebuilding.
		/// </summary>
		private void update_properties_state()
		{
			// Guard against re-entry: setting MaxYScale and MinYScale below fires SetValue, which
			// calls update_cached_properties and then this method again.
			if (_suppress_update_properties_state)
				return;
			
			_suppress_update_properties_state = true;
			// While the previous type was not UserDefined, the last computed range is copied into
			// Max Y and Min Y, so switching to UserDefined starts from the range on screen.
			if (_previous_scale_type != ScaleTypes.UserDefined && double.IsNaN(max_y) == false)
			{
				MaxYScale = max_y;
				MinYScale = min_y;
			}
			_previous_scale_type = ScaleType;
			_suppress_update_properties_state = false;

			configurable_properties.Properties["Max Y"].IsBrowsable = ScaleType == ScaleTypes.UserDefined;
			configurable_properties.Properties["Min Y"].IsBrowsable = ScaleType == ScaleTypes.UserDefined;

			// Width is locked only for dashed line histograms in fast mode.
			configurable_properties.Properties["Width"].IsReadOnly = DashStyle != DashStyles.Solid && Fast && HistogramStyle != HistogramStyles.Column;
			configurable_properties.Properties["Use Antialiasing"].IsBrowsable = Fast;

			configurable_properties.Properties["Border Color"].IsBrowsable = !Fast;
			// Border color is editable only for columns wider than 1 pixel.
			configurable_properties.Properties["Border Color"].IsReadOnly = HistogramStyle != HistogramStyles.Column || HistogramWidth <= 1;

			// Fill is editable only for wide columns in GDI+ mode. Hatch additionally needs Fill,
			// and the hatch style and colors appear only when Hatch is also on.
			bool column_and_big = (!Fast && (HistogramStyle == HistogramStyles.Column && HistogramWidth > 1));
		    configurable_properties.Properties["Fill"].IsBrowsable = !Fast;
			configurable_properties.Properties["Fill"].IsReadOnly = (column_and_big == false);

			bool fill_and_big = (!Fast && column_and_big != false && HistogramFill == YesNoEnum.Yes);
		    configurable_properties.Properties["Hatch"].IsBrowsable = !Fast;
			configurable_properties.Properties["Hatch"].IsReadOnly = (fill_and_big == false);

			configurable_properties.Properties["Hatch color of lines"].IsBrowsable = HistogramHatch == YesNoEnum.Yes && fill_and_big;
			configurable_properties.Properties["Hatch color of spaces between the lines"].IsBrowsable = HistogramHatch == YesNoEnum.Yes && fill_and_big;
			configurable_properties.Properties["Hatch Style"].IsBrowsable = HistogramHatch == YesNoEnum.Yes && fill_and_big;

			configurable_properties.Properties["Dash Style"].IsBrowsable = HistogramStyle == HistogramStyles.Line;

		    // Parent and Shared scales, and a parent component, use the shared context. Every
		    // other scale type gets its own Y-scale decorator around ComponentContext.
		    if (ScaleType == ScaleTypes.Parent || ScaleType == ScaleTypes.Shared || IsParentGraphComponent)
				UserDefinedContext = null;
            else
            {
            	UserDefinedContext = null;
				UserDefinedContext = new UserDefinedYScaleGraphComponentContextDecorator(ComponentContext);
            }

		    _recache_gdi_objects = true;
		}

		#region IConfigurableProperty Members

		public PropertyTable Properties
		{
			get { return configurable_properties; }
		}

		#endregion

		/// <summary>
		/// Marking the colors as initialized keeps OnContextChanged from overwriting the loaded
		/// colors with red. SetValue is hooked only after loading, so reading values does not
		/// trigger a rebuild per property.
		/// </summary>
		public HistogramGraph(Serializer serializer)
		{
			_default_colors_are_initialized = true;
			create_properties();
			Serialize(serializer);
			update_cached_properties();
			configurable_properties.SetValue += configurable_properties_SetValue;
		}

		/// <summary>
		/// Each DataElement call receives the current value and its result is assigned back, so the
		/// same sequence serves both saving and loading.
		/// </summary>
		public virtual void Serialize(Serializer serializer)
		{
			serializer.StartElement("HistogramGraph");
			GraphTransparency = serializer.DataElement("GraphTransparency", GraphTransparency);
			UseAntialiasing = serializer.DataElement("UseAntialiasing", UseAntialiasing);
			ScaleType = (ScaleTypes) serializer.DataElement("ScaleType", (Enum) ScaleType, typeof (ScaleTypes));
			MaxYScale = serializer.DataElement("MaxYScale", MaxYScale);
			MinYScale = serializer.DataElement("MinYScale", MinYScale);
			DashStyle = (DashStyles) serializer.DataElement("DashStyle", (Enum) DashStyle, DashStyle.GetType());
			HistogramStyle = (HistogramStyles) serializer.DataElement("HistogramStyle", (Enum) HistogramStyle, HistogramStyle.GetType());
			HistogramBorderColor = (Color) serializer.DataElement("HistogramBorderColor", HistogramBorderColor);
			HistogramFillColor = (Color) serializer.DataElement("HistogramFillColor", HistogramFillColor);
			HistogramFill = (YesNoEnum) serializer.DataElement("HistogramFill", HistogramFill);
			HistogramHatchStyle = (HatchStyle) serializer.DataElement("HistogramHatchStyle", (Enum) HistogramHatchStyle, HistogramHatchStyle.GetType());
			HistogramHatchColorOfLines = (Color) serializer.DataElement("HistogramHatchColorOfLines", HistogramHatchColorOfLines);
			HistogramHatchColorBetween = (Color) serializer.DataElement("HistogramHatchColorBetween", HistogramHatchColorBetween);
			HistogramWidth = serializer.DataElement("HistogramWidth", HistogramWidth);
			HistogramHatch = (YesNoEnum) serializer.DataElement("HistogramHatch", HistogramHatch);
			HistogramForceZeroMinimum = serializer.DataElement("HistogramForceZeroMinimum", HistogramForceZeroMinimum);
			// Displace is stored only from format version 5; older data keeps the default 0.
			if (serializer.ActualFormatVersion >= 5)
			{
				HistogramDisplace = serializer.DataElement("HistogramDisplace", HistogramDisplace);
			}
			serializer.EndElement();

			// Makes the next state update treat the loaded scale type as the previous one.
			if (serializer.Loading)
			{
				_previous_scale_type = ScaleType;
			}
		}

		/// <summary>
		/// Copies every table setting into plain fields and builds the GDI+ pens and brush that
		/// Draw uses, then refreshes the property state.
		/// </summary>
		private void update_cached_properties()
		{
			fast = Fast;

			// line_pen uses the fill color at the histogram width; dash styles apply only to Line
			// style.
			line_pen = new Pen(HistogramFillColor, HistogramWidth);
			if (HistogramStyle == HistogramStyles.Line)
			{
				switch (DashStyle)
				{
					case DashStyles.Dash:
						line_pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
						break;
					case DashStyles.DashDot:
						line_pen.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
						break;
					case DashStyles.DashDotDot:
						line_pen.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;
						break;
					case DashStyles.Dot:
						line_pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
						break;
					case DashStyles.Solid:
						line_pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
						break;
				}
			}

			histogram_width = HistogramWidth;
			// Columns, and any style drawn with GDI+, use the border color for outlines; fast line
			// histograms use the fill color.
			histogram_border_color = HistogramStyle == HistogramStyles.Column || fast == false
			                         	? HistogramBorderColor
			                         	: HistogramFillColor;
			histogram_fill_color = HistogramFillColor;
			histogram_style = HistogramStyle;
			histogram_fill = HistogramFill;
			histogram_fill_style = HistogramHatchStyle;
			histogram_hatch_color_of_lines = HistogramHatchColorOfLines;
			histogram_hatch_color_between = HistogramHatchColorBetween;
			displace = (int) configurable_properties["Displace"];

			hist_pen = new Pen(histogram_border_color, 1);
			// A hatch brush uses the two hatch colors; otherwise a solid brush uses the fill
			// color.
			if (HistogramHatch == YesNoEnum.Yes)
				cur_brush = new HatchBrush(histogram_fill_style, histogram_hatch_color_of_lines, histogram_hatch_color_between);
			else
				cur_brush = new SolidBrush(histogram_fill_color);

			force_zero_minimum = HistogramForceZeroMinimum == YesNoEnum.Yes;

			scale_type = ScaleType;
			max_y_scale = MaxYScale;
			min_y_scale = MinYScale;

			update_properties_state();
		}

		private void configurable_properties_SetValue(object sender, PropertySpecEventArgs e)
		{
			update_cached_properties();
		}

		public override bool Fast
		{
			get
			{
				return base.Fast;
			}
			set
			{
				// Only a real change rebuilds the caches and schedules new native objects.
				if(value != Fast)
				{
					base.Fast = value;
					_recache_gdi_objects = true;
					update_cached_properties();
				}
			}
		}

		public override bool IsParentGraphComponent
		{
			get
			{
				return base.IsParentGraphComponent;
			}
			set
			{
				if(base.IsParentGraphComponent != value)
				{
					base.IsParentGraphComponent = value;
					update_properties_state();
				}
			}
		}

		/// <summary>
		/// Parent scaling takes its range from the context, so only then does the Y range not need
		/// resetting.
		/// </summary>
		public override bool NeedToResetYRanges
		{
			get { return (scale_type == ScaleTypes.Parent) == false; }
		}

		/// <summary>
		/// Set once colors have been defaulted or loaded, so later context changes keep them.
		/// </summary>
		private bool _default_colors_are_initialized = false;
		/// <summary>
		/// True when the native pen and brush must be rebuilt on the next fast draw.
		/// </summary>
		private bool _recache_gdi_objects = true;
		private GdiHandle gdi_line_pen;
		private GdiHandle gdi_line_brush;
		private bool _suppress_update_properties_state = false;
		/// <summary>
		/// Scale type seen by the previous state update, used to decide whether the computed range
		/// is copied into Max Y and Min Y.
		/// </summary>
		private ScaleTypes _previous_scale_type = ScaleTypes.Shared;
		/// <summary>
		/// These fields mirror the property table and are refreshed by update_cached_properties, so
		/// Draw avoids table lookups.
		/// </summary>
		private bool fast = false;
		private Pen line_pen = null;
		private int histogram_width = 0;
		private Color histogram_border_color = Color.Empty;
		private Color histogram_fill_color = Color.Empty;
		private HistogramStyles histogram_style = HistogramStyles.Line;
		private YesNoEnum histogram_fill = YesNoEnum.Yes;
		private HatchStyle histogram_fill_style = HatchStyle.Cross;
		private Color histogram_hatch_color_of_lines = Color.Empty;
		private Color histogram_hatch_color_between = Color.Empty;
		private int displace = 0;
		private ScaleTypes scale_type = ScaleTypes.Screen;
		private double max_y_scale = 0;
		private double min_y_scale = 0;
		private bool force_zero_minimum = true;

		private PropertyTable configurable_properties = new PropertyTable();
		/// <summary>
		/// NaN until the range methods first run; update_properties_state skips copying while max_y
		/// is NaN.
		/// </summary>
		protected double max_x = double.NaN;
		protected double max_y = double.NaN;
		protected double min_x = double.NaN;
		protected double min_y = double.NaN;
		private Pen hist_pen = null;
		private Brush cur_brush = null;

		public DataPointCollection DataPoints;
	}
}
