/*
 * Draws a price series as OHLC or HLC bars, candlesticks, dots, a close line, a histogram or a
 * filled area, and keeps every setting in a PropertyTable keyed by display name. Setters write
 * into that table. Once the SetValue handler is attached (on the first context, or after loading),
 * each change runs update_cached_properties. That method copies settings into private fields,
 * rebuilds the GDI+ pens, flags the native GDI handles for rebuilding and refreshes which
 * properties are browsable and which context decorator is in use. Draw walks the bars from the
 * right edge leftwards, choosing a pen set by comparing Open with Close. UpdateRangeX and
 * UpdateRangeY widen or replace the shared context range that Draw later maps through GetX and
 * GetY.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using melretix;
using melretix.Drawing;
using melretix.Drawing.Charts;
using melretix.Drawing.Charts.Components;
using melretix.Serialization;
using melretix.Windows.Forms;
using talmeZa.Data.Collections;
using talmeZa.Instruments;

namespace talmeZa.Data.GraphComponents
{
	/// <summary>
	/// The BarGraph implements IGraphComponent. It draws the graph of Bars.
	/// </summary>
	[CustomSerializable("{16FCD547-ECD2-4299-8585-CA6040A56C44}")]
	public class BarGraph : GraphComponentDecorator, IConfigurableProperties, ICustomSerializable
	{
        /// <summary>
        /// Drawing style picked by the chain of bar_type checks inside Draw; each member has its
        /// own branch there.
        /// </summary>
        public enum BarTypes
        {
            OHLCBar,
            HLCBar,
            Candlestick,
            DotOnClose,
            LineOnClose,
            Histogram,
            Area
        }

        /// <summary>
        /// Classifies a bar by comparing Open with Close: Negative when Open is above Close,
        /// Positive when below, Cross when they are equal. The kind selects the red, green or cross
        /// pen and brush set.
        /// </summary>
        private enum KindOfBar
        {
            Negative,
            Positive,
            Cross
        }

        /// <summary>
        /// Offers three of the ScaleTypes values under other names, with the same numbers.
        /// update_scale_type_mode uses it as the "Scale Type" property type in indicator mode with
        /// overlay, and the ScaleType getter reads it back through an int cast.
        /// </summary>
        public enum SymbolOverlayScaleTypes
        {
            Screen = ScaleTypes.SeriesScale,
            Parent = ScaleTypes.AbsoluteScale,
            EntireData = ScaleTypes.AbsoluteAndSeriesScale,
        }

        /// <summary>
        /// If set to true - attributes for drawing will be recalculated before drawing
        /// </summary>
        private bool _recache_gdi_objects = true;
        /// <summary>
        /// Lets OnContextChanged apply the background-dependent colours and attach the SetValue
        /// handler only once, on the first non-null context. The serializer constructor sets it to
        /// true so loaded colours are kept.
        /// </summary>
        private bool _default_colors_are_initialized = false;

        /// <summary>
        /// Native pens and brushes built from the GDI+ pens by cache_gdi_objects and released by
        /// delete_gdi_objects. The positive, negative and cross groups match the KindOfBar cases.
        /// </summary>
        GdiHandle gdi_positive_bar_pen;
        GdiHandle gdi_positive_bar_close_pen;
        GdiHandle gdi_positive_bar_open_pen;

        GdiHandle gdi_negative_bar_pen;
        GdiHandle gdi_negative_bar_open_pen;
        GdiHandle gdi_negative_bar_close_pen;

        GdiHandle gdi_cross_bar_pen;
        GdiHandle gdi_cross_bar_open_pen;
        GdiHandle gdi_cross_bar_close_pen;

        /// <summary>
        /// Created with the width of cross_bar_pen and the colour of line_pen; Draw selects it
        /// before every bar.
        /// </summary>
        GdiHandle gdi_line_pen;
        GdiHandle gdi_line_brush;

        GdiHandle gdi_session_brake_pen;

        GdiHandle gdi_positive_bar_brush;
        GdiHandle gdi_negative_bar_brush;
        GdiHandle gdi_cross_bar_brush;
        
        /// <summary>
        /// Backing store for every public setting. Entries are read by their string key, so each
        /// key must match a name registered in create_properties, or the indexer has nothing to
        /// return.
        /// </summary>
        PropertyTable configurable_properties = new PropertyTable();

        /// <summary>
        /// Backing field of IndicatorMode.
        /// </summary>
        bool _SymbolCompareMode = false;

        /// <summary>
        /// Read only by update_cached_properties when it builds session_brake_pen, so a change here
        /// shows up after the next property update.
        /// </summary>
        public DashStyles SessionBrakeStyle = DashStyles.DotDash;
        public int SessionBrakeWidth = 1;
        public Color SessionBrakeColor = Color.Gray;
        public bool ShowSessionBrakes = false;

        /// <summary>
        /// Re-entry guard for update_properties_state. Writing MaxYScale and MinYScale inside that
        /// method goes through the property table, which can run update_cached_properties and so
        /// update_properties_state again.
        /// </summary>
        private bool _suppress_update_properties_state;
        /// <summary>
        /// Scale type seen on the previous update_properties_state call. While it is not
        /// FixedScale, the computed range is copied into "Max Y" and "Min Y", so switching to
        /// FixedScale starts from the range last shown.
        /// </summary>
        private ScaleTypes _previous_scale_type;

        /// <summary>
        /// Copies of table values made by update_cached_properties, so Draw and UpdateRangeY avoid
        /// string lookups for every bar.
        /// </summary>
        private BarTypes bar_type;
        private Color line_color;
        private int line_width;
        private int open_width;
        private int close_width;
        private YesNoEnum bar_border;

        /// <summary>
        /// Red means Open above Close, green means Open below Close, and cross means they are
        /// equal. When bars share one colour, update_cached_properties assigns the same Pen object
        /// to several of these fields.
        /// </summary>
        Pen red_bar_pen;
        Pen red_bar_open_pen;
        Pen red_bar_close_pen;
        Pen red_dot_pen;
        Pen green_bar_pen;
        Pen green_bar_open_pen;
        Pen green_bar_close_pen;
        Pen green_dot_pen;
        Pen cross_bar_pen;
        Pen cross_bar_open_pen;
        Pen cross_bar_close_pen;
        Pen cross_dot_pen;
        Pen session_brake_pen;
        Pen line_pen;

        /// <summary>
        /// Cached from the ConstantWidth property. It is used in Draw's slot width calculation and
        /// to cap candlestick width.
        /// </summary>
        bool constant_width;
        float graph_transparency;
        YesNoEnum use_antialiasing;
        ScaleTypes scale_type;
        double max_y_scale;
        double min_y_scale;

        /// <summary>
        /// Mirrors OverlayYScale == Yes. A change rebuilds the "Scale Type" property, and
        /// UpdateRangeY uses it to decide whether the context range is merged in.
        /// </summary>
        public bool OverlayYScaleCached;
        /// <summary>
        /// X and Y pixels per data unit, computed by calc_scale at the start of each Draw.
        /// </summary>
        Scale Scales;
        /// <summary>
        /// Range computed by the last UpdateRangeY. Draw also uses min_y as the baseline for
        /// Histogram and Area, and update_properties_state copies both values into the fixed scale
        /// limits.
        /// </summary>
        double max_y;
        double min_y;

        /// <summary>
        /// The order matters. The specs must exist before the setters below index the table,
        /// defaults are written before any validator is attached, and only then are the Validate
        /// handlers hooked. The SetValue handler is not attached yet, so these assignments do not
        /// rebuild pens.
        /// </summary>
        public void create_properties()
        {
            configurable_properties.Properties.Add(new PropertySpec("Transparency Percent", typeof(float), "Layer"));
            configurable_properties.Properties.Add(new PropertySpec("Use Antialiasing", typeof(YesNoEnum), "Layer"));
            configurable_properties.Properties.Add(new PropertySpec("Line Color", typeof(Color), "Bar Graph | Colors"));
            configurable_properties.Properties.Add(new PropertySpec("Line Width", typeof(int), "Bar Graph | Widths"));
            configurable_properties.Properties.Add(new PropertySpec("Open Width", typeof(int), "Bar Graph | Widths"));
            configurable_properties.Properties.Add(new PropertySpec("Close Width", typeof(int), "Bar Graph | Widths"));
            configurable_properties.Properties.Add(new PropertySpec("Positive Bar Color", typeof(Color), "Bar Graph | Colors"));
            configurable_properties.Properties.Add(new PropertySpec("Negative Bar Color", typeof(Color), "Bar Graph | Colors"));
            configurable_properties.Properties.Add(new PropertySpec("Border", typeof(YesNoEnum), "Bar Graph"));
            configurable_properties.Properties.Add(new PropertySpec("Bar Type", typeof(BarTypes), "Bar Graph"));
            configurable_properties.Properties.Add(new PropertySpec("Color Bars", typeof(YesNoEnum), "Bar Graph | Colors"));
            configurable_properties.Properties.Add(new PropertySpec("Bar Color", typeof(Color), "Bar Graph | Colors"));
            configurable_properties.Properties.Add(new PropertySpec("Constant Width", typeof(bool), "Bar Graph | Widths"));

            // Registered with BarScaleTypes for the normal mode. update_scale_type_mode removes
            // this spec and re-adds it with another enum type when indicator or overlay mode
            // changes.
            configurable_properties.Properties.Add(new PropertySpec("Scale Type", typeof(BarScaleTypes), "Scaling"));

            configurable_properties.Properties.Add(new PropertySpec("Logarithmic Y Scale", typeof(YesNoEnum), "Scaling"));
            configurable_properties.Properties.Add(new PropertySpec("Overlay Y Scale", typeof(YesNoEnum), "Scaling"));

            configurable_properties.Properties.Add(new PropertySpec("Max Y", typeof(double), "Layer"));
            configurable_properties.Properties.Add(new PropertySpec("Min Y", typeof(double), "Layer"));

            // Default settings: opaque, no antialiasing, one-pixel widths, OHLC bars with border,
            // single bar colour and series scaling.
            GraphTransparency = 0;
            UseAntialiasing = YesNoEnum.NO;

            LineWidth = OpenWidth = CloseWidth = 1;
            BarType = BarTypes.OHLCBar;
            BarBorder = YesNoEnum.Yes;
            ColorBars = YesNoEnum.NO;
            ConstantWidth = true;

            ScaleType = ScaleTypes.SeriesScale;
            // Both limits start at 0. OnMaxYScaleValidate requires Max > Min and
            // OnMinYScaleValidate requires Min < Max, so after this either limit can only be moved
            // in the direction that keeps them apart.
            MaxYScale = MinYScale = 0.0;
            LogarithmicYScale = YesNoEnum.NO;
            OverlayYScale = YesNoEnum.NO;

            // Runs before any context exists in the normal constructors, so the light-background
            // defaults are used here; OnContextChanged repeats it once a context arrives.
            initialize_colors();

            // All three width properties share one validator that requires at least 1.
            configurable_properties.Properties["Transparency Percent"].Validate += OnTransparencyPercentValidate;
            configurable_properties.Properties["Line Width"].Validate += OnLineWidthValidate;
            configurable_properties.Properties["Open Width"].Validate += OnLineWidthValidate;
            configurable_properties.Properties["Close Width"].Validate += OnLineWidthValidate;
            configurable_properties.Properties["Max Y"].Validate += OnMaxYScaleValidate;
            configurable_properties.Properties["Min Y"].Validate += OnMinYScaleValidate;

            // Hidden until update_properties_state finds the scale type is FixedScale.
            configurable_properties.Properties["Max Y"].IsBrowsable = false;
            configurable_properties.Properties["Min Y"].IsBrowsable = false;
            
            // These three handlers do not set Correct. They request a chart rebuild, and the last
            // two also refresh browsability and context decorators.
            configurable_properties.Properties["Bar Type"].Validate += BarType_Validate;
            configurable_properties.Properties["Logarithmic Y Scale"].Validate += LogarithmicYScale_Validate;
            configurable_properties.Properties["Overlay Y Scale"].Validate += OverlayYScale_Validate;

        }

        #region Constructors

        /// <summary>
        /// Calls the base setter directly, which skips this class's IsParentGraphComponent override
        /// and so avoids running update_properties_state before any context is set.
        /// </summary>
        private void internal_construct()
        {
            base.IsParentGraphComponent = true;
            create_properties();
        }

        public BarGraph()
        {
            internal_construct();
        }

        /// <summary>
        /// Wraps an existing component; the base decorator receives it, and the property table is
        /// then built with defaults.
        /// </summary>
        public BarGraph(GraphComponent aggComponent) : base(aggComponent)
        {
            internal_construct();
        }

        /// <summary>
        /// Starts with a given context, but OnContextChanged still applies the dark-background
        /// colours only when it is called.
        /// </summary>
        public BarGraph(GraphComponentContext aggContext) : base(aggContext)
        {
            internal_construct();
        }


        /// <summary>
        /// Releases the native handles left from the last GDI draw; delete_gdi_objects does nothing
        /// if none were created.
        /// </summary>
        ~BarGraph()
        {
            // Dispose the cached gdi handles that have been created while drawing.
            delete_gdi_objects();
        }
        #endregion

        /// <summary>
        /// Without a context the background counts as light. A dark background gives no border, a
        /// silver line and a lime bar colour; a light one gives a border, an RGB(65,65,65) line and
        /// a dark green bar colour. Positive and negative colours are lime and red either way.
        /// </summary>
        private void initialize_colors()
        {
            bool isDarkBackground = false;
            if (ComponentContext != null)
                isDarkBackground = ComponentContext.IsDarkBackground;

            PositiveBarColor = Color.Lime;
            NegativeBarColor = Color.Red;
            BarBorder = isDarkBackground ? YesNoEnum.NO : YesNoEnum.Yes;
            LineColor = isDarkBackground ? Color.Silver : Color.FromArgb(65, 65, 65);
            BarColor = isDarkBackground ? Color.Lime : Color.DarkGreen;
        }

        /// <summary>
        /// The first time a context arrives, colours are reset for its background and SetValue is
        /// hooked, so later edits rebuild the cache. Every context change then refreshes the cached
        /// fields, pens and decorators.
        /// </summary>
        protected override void OnContextChanged()
        {
            if (!_default_colors_are_initialized && ComponentContext != null)
            {
                _default_colors_are_initialized = true;
                initialize_colors();
                configurable_properties.SetValue += configurable_properties_SetValue;
            }
            update_cached_properties();
        }

        /// <summary>
        /// Builds native objects from the current GDI+ pens; a null gdi creates nothing. For
        /// DotOnClose, Histogram and Candlestick every pen is one pixel wide, because those styles
        /// draw wider shapes with FillRectangle, DrawCircle or DrawRectangle. Open and close pens
        /// take their own widths but the colour of the matching main bar pen.
        /// </summary>
        private void cache_gdi_objects(GdiGraphics gdi)
        {
            if (gdi != null)
            {
                bool anti_aliasing = bar_type == BarTypes.DotOnClose || bar_type == BarTypes.Histogram || bar_type == BarTypes.Candlestick;

                gdi_positive_bar_pen = GdiGraphics.CreatePen(GdiGraphics.PenStyles.PS_SOLID, (anti_aliasing ? 1 : (int)green_bar_pen.Width), green_bar_pen.Color);
                gdi_positive_bar_close_pen = GdiGraphics.CreatePen(GdiGraphics.PenStyles.PS_SOLID, (anti_aliasing ? 1 : (int)green_bar_close_pen.Width), green_bar_pen.Color);
                gdi_positive_bar_open_pen = GdiGraphics.CreatePen(GdiGraphics.PenStyles.PS_SOLID, (anti_aliasing ? 1 : (int)green_bar_open_pen.Width), green_bar_pen.Color);

                gdi_negative_bar_pen = GdiGraphics.CreatePen(GdiGraphics.PenStyles.PS_SOLID, (anti_aliasing ? 1 : (int)red_bar_pen.Width), red_bar_pen.Color);
                gdi_negative_bar_close_pen = GdiGraphics.CreatePen(GdiGraphics.PenStyles.PS_SOLID, (anti_aliasing ? 1 : (int)red_bar_close_pen.Width), red_bar_pen.Color);
                gdi_negative_bar_open_pen = GdiGraphics.CreatePen(GdiGraphics.PenStyles.PS_SOLID, (anti_aliasing ? 1 : (int)red_bar_open_pen.Width), red_bar_pen.Color);

                gdi_cross_bar_pen = GdiGraphics.CreatePen(GdiGraphics.PenStyles.PS_SOLID, (anti_aliasing ? 1 : (int)cross_bar_pen.Width), cross_bar_pen.Color);
                gdi_cross_bar_close_pen = GdiGraphics.CreatePen(GdiGraphics.PenStyles.PS_SOLID, (anti_aliasing ? 1 : (int)cross_bar_close_pen.Width), cross_bar_pen.Color);
                gdi_cross_bar_open_pen = GdiGraphics.CreatePen(GdiGraphics.PenStyles.PS_SOLID, (anti_aliasing ? 1 : (int)cross_bar_open_pen.Width), cross_bar_pen.Color);

                gdi_line_pen = GdiGraphics.CreatePen(GdiGraphics.PenStyles.PS_SOLID, (anti_aliasing ? 1 : (int)cross_bar_pen.Width), line_pen.Color);
                gdi_line_brush = GdiGraphics.CreateSolidBrush(line_pen.Color);

                gdi_session_brake_pen = GdiGraphics.CreatePen(session_brake_pen);

                gdi_positive_bar_brush = GdiGraphics.CreateSolidBrush(green_bar_pen.Color);
                gdi_negative_bar_brush = GdiGraphics.CreateSolidBrush(red_bar_pen.Color);
                gdi_cross_bar_brush = GdiGraphics.CreateSolidBrush(cross_bar_pen.Color);
            }

        }

        /// <summary>
        /// Checks only the first handle, since cache_gdi_objects creates them all together. Each
        /// field is set to null after disposal, so a second call, such as the finaliser after a
        /// draw, does nothing.
        /// </summary>
        private void delete_gdi_objects()
        {
            if (gdi_positive_bar_pen != null)
            {
                gdi_positive_bar_pen.Dispose();
                gdi_positive_bar_pen = null;
                gdi_positive_bar_close_pen.Dispose();
                gdi_positive_bar_close_pen = null;
                gdi_positive_bar_open_pen.Dispose();
                gdi_positive_bar_open_pen = null;

                gdi_negative_bar_pen.Dispose();
                gdi_negative_bar_pen = null;
                gdi_negative_bar_close_pen.Dispose();
                gdi_negative_bar_close_pen = null;
                gdi_negative_bar_open_pen.Dispose();
                gdi_negative_bar_open_pen = null;

                gdi_cross_bar_pen.Dispose();
                gdi_cross_bar_pen = null;
                gdi_cross_bar_close_pen.Dispose();
                gdi_cross_bar_close_pen = null;
                gdi_cross_bar_open_pen.Dispose();
                gdi_cross_bar_open_pen = null;

                gdi_line_pen.Dispose();
                gdi_line_pen = null;
                gdi_line_brush.Dispose();
                gdi_line_brush = null;

                gdi_session_brake_pen.Dispose();
                gdi_session_brake_pen = null;

                gdi_positive_bar_brush.Dispose();
                gdi_positive_bar_brush = null;
                gdi_negative_bar_brush.Dispose();
                gdi_negative_bar_brush = null;
                gdi_cross_bar_brush.Dispose();
                gdi_cross_bar_brush = null;
            }
        }

        /// <summary>
        /// Scans from the last bar at or left of RightX towards the left edge, one bar per loop
        /// pass. For each bar it derives a pixel width from the slot width and the gap to the bar
        /// on its right, maps prices through context.GetY, picks the pen set by kind and draws the
        /// chosen style. Line-type styles carry the previous point in cur.
        /// </summary>
        public override void Draw(System.Drawing.Graphics g)
		{
            bool is_selected = IsSelected;

            // Grips are rebuilt on every draw of a selected graph and filled inside the loop.
            if (is_selected)
            {
                SelectionGrips = new List<Point>();
            }


            // Scales must be current before xscale and yscale are read; a zero scale from an empty
            // range makes the method return without drawing.
            calc_scale();

			GraphComponentContext context = ComponentContext;
            double xscale = Scales.XScale;
            double yscale = Scales.YScale;
            double max_x = context.MaxX;
            double min_x = context.MinX;

            if (Bars.Count == 0 || xscale == 0 || yscale == 0)
                return;

            Rectangle drawRect = context.DrawRect;

            // Set to 8 only for the offset check below; each bar recomputes it.
            double bar_width = 8;

            Point cur = System.Drawing.Point.Empty;
            int bar_draw_offset = 1;

            // With a width of 8 and an offset of 1, 8 - 2 = 6 is positive, so the block is skipped
            // and the offset stays 1. Only a width of 2 or less would reduce it, to floor((w - 1)
            // / 2) and at least 0.
            if (bar_width - bar_draw_offset * 2 <= 0 && bar_draw_offset != 0)
            {
                bar_draw_offset = (int)Math.Floor((bar_width - 1) / 2);

                if (bar_draw_offset < 0)
                {
                    bar_draw_offset = 0;
                }
            }


            // Stays true only for a one-bar series; it changes how a zero width or zero offset bar
            // is positioned.
            bool one_bar = Bars.Count == 1;
			// Walks back from the end while bars lie right of RightX, treating Bars as ordered by
			// X. When every bar is right of the edge, i ends at -1 and the loop draws nothing.
			int i = Bars.Count - 1;
			double rightX = context.RightX;
            while (i >= 0 && Bars[i].X > rightX)
                i--;

            int barScreenX;
            int barLeftScreenX;
            int barRightScreenX;

            Rectangle barRect;

            KindOfBar kind;
            Pen bar_pen;
            GdiHandle gdi_bar_pen;
            GdiHandle gdi_bar_close_pen;
            GdiHandle gdi_bar_open_pen;
            
            GdiHandle gdi_bar_brush;


            // The native GDI path is used for every style except Area, and except LineOnClose with
            // antialiased smoothing while not Fast. Only Area, LineOnClose and the unreachable
            // side of Histogram ever touch g directly. The other branches call gdi without
            // checking, since use_gdi is always true for them.
            bool use_gdi = base.SmoothingMode != SmoothingMode.AntiAlias || bar_type != BarTypes.LineOnClose || Fast;
            use_gdi = use_gdi && !(bar_type == BarTypes.Area);
            GdiGraphics gdi = null;

            try
            {
                if (use_gdi)
                {
                    // Wraps g for this call only; the finally block disposes it.
                    gdi = new GdiGraphics(g);
                }

                // This block is designed to create the cached gdi objects
                // before drawing them
                if (_recache_gdi_objects)
                {
                    // Handles are rebuilt only on a GDI draw; otherwise the flag stays set until
                    // the next one.
                    if (use_gdi)
                    {
                        delete_gdi_objects();
                        cache_gdi_objects(gdi);
                        _recache_gdi_objects = false;
                    }
                }

                // Splits a width w around the centre pixel: div = floor((w - 1) / 2) pixels to the
                // left and the right edge at centre + ceil((w - 1) / 2) + 1. For w = 4, div = 1
                // and the edge offset is 3, so the span runs from x - 1 to x + 3. For w = 1 the
                // values are 0 and 1.
                int line_width_div = (int)Math.Floor((line_width - 1) / 2d);
                int _line_width = (int)Math.Ceiling((line_width - 1) / 2d) + 1;
                int close_width_div = (int)Math.Floor((close_width - 1) / 2d);
                int _close_width = (int)Math.Ceiling((close_width - 1) / 2d) + 1;
                int open_width_div = (int)Math.Floor((open_width - 1) / 2d);
                int _open_width = (int)Math.Ceiling((open_width - 1) / 2d) + 1;

                bool barborder = bar_border == YesNoEnum.Yes;

                Bar bar;
                // Starts at MaxValue, so the first bar sees a huge gap and its width is not
                // clamped by a neighbour. prev_bar_x then holds the screen x of the bar drawn just
                // before, which lies to the right.
                double next_bar_x = Double.MaxValue;
                double prev_bar_x = Double.MaxValue;
                TradingSession session = null;
                TradingSession prev_session = null;
                // MaxValue makes the first drawn bar get a grip.
                double last_selection_grip_x = Double.MaxValue;
                // The test uses the x of the bar just drawn, so the first bar left of
                // drawRect.Left is still drawn before the loop ends. That lets line and area
                // segments reach past the edge.
                while (i >= 0 && next_bar_x >= drawRect.Left)
                {
                    bar = Bars[i];
                    prev_bar_x = next_bar_x;

                    next_bar_x = context.GetX(bar.X);

                    // Session breaks are drawn only for bar types ordered at or below Daily in the
                    // BarType enum. i > 0 is needed because the earlier bar Bars[i - 1] is also
                    // looked up.
                    if (ShowSessionBrakes && (int)Bars.BarType <= (int)talmeZa.Data.BarType.Daily && i > 0)
                    {
                        // Both bars are looked up in the instrument's exchange calendar; a line is
                        // drawn at this bar's x when the two results are not the same object.
                        session = this.Bars.Instrument.Exchange.Calendar.GetTradingSession(Bars[i].UniversalStartTime);
                        prev_session = this.Bars.Instrument.Exchange.Calendar.GetTradingSession(Bars[i - 1].UniversalStartTime);

                        if (session != prev_session)
                        {
                            if (session != null || prev_session != null)
                            {
                                if (next_bar_x < double.MaxValue)
                                {
                                    if (!use_gdi)
                                    {
                                        g.DrawLine(session_brake_pen, (int)next_bar_x, drawRect.Top, (int)next_bar_x, drawRect.Bottom);
                                    }
                                    else
                                    {
                                        gdi.SelectObject(gdi_session_brake_pen);
                                        gdi.DrawLine(
                                             (int)next_bar_x,
                                             drawRect.Top,
                                             (int)next_bar_x,
                                            drawRect.Bottom);
                                    }
                                }
                            }
                        }
                    }

                    // Pixels between this bar and the one drawn before it. For the first bar it is
                    // MaxValue minus x.
                    double gap = prev_bar_x - next_bar_x;
                    double wnd = 0;

                    // Slot width in pixels. With constant width and at least one pixel per unit it
                    // is xscale itself; otherwise it is the bar's duration in milliseconds times
                    // xscale. For example, 60000 ms at 0.0001 gives 6.
                    if (constant_width && xscale >= 1.0)
                    {
                        wnd = xscale;
                    }
                    else
                    {
                        wnd = bar.TimeInterval.TotalMilliseconds * xscale;
                    }
                    
                    

                    // Rounds the slot minus twice the offset up, then down to an even number. With
                    // wnd 7.3 and offset 1: ceil(5.3) = 6, which stays 6. With wnd 6.5: ceil(4.5)
                    // = 5, which becomes 4. With wnd 0.5: |ceil(-1.5)| = 1, which becomes 0.
                    bar_width = Math.Abs(Math.Ceiling(wnd - bar_draw_offset * 2));
                    bar_width = (long)Math.Floor(bar_width / 2d) * 2;

                    // Keeps bars from overlapping when the neighbour is close: width becomes 2·gap
                    // − 1. For example, a gap of 2 against a width of 6 gives 3, and a gap below 1
                    // gives 1.
                    if (gap < bar_width / 2.0)
                    {
                        bar_width = gap * 2 - 1;

                        if (bar_width < 1.0)
                        {
                            // Apparently something went wrong!
                            bar_width = 1.0;
                        }
                    }

                    double bar_open;
                    double bar_close;

                    // bar_open gets the higher of Open and Close and bar_close the lower, whatever
                    // the direction. They bound the body; barResultOpen and barResultClose below
                    // keep the real Open and Close for the ticks.
                    if (bar.Open >= bar.Close)
                    {
                        bar_open = bar.Open;
                        bar_close = bar.Close;
                    }
                    else
                    {
                        bar_open = bar.Close;
                        bar_close = bar.Open;
                    }

                    barScreenX = (int)next_bar_x;

                    // Non-candle widths are capped at 8. For x = 100 and width 6, left = floor(97)
                    // + 1 = 98 and right = ceil(103) = 103.
                    if (bar_type != BarTypes.Candlestick)
                    {
                        if (bar_width > 8)
                            bar_width = 8;

                        barLeftScreenX = (int)Math.Floor(barScreenX - bar_width / 2.0) + 1;
                        barRightScreenX = (int)Math.Ceiling(barScreenX + bar_width / 2.0);

                        // For a zero width, for example x = 100 gives left 101 and right 100. The
                        // correction moves right to 101 and left to 100, so the bar extends one
                        // pixel right of its x.
                        if ((bar_draw_offset == 0 || bar_width == 0) && !one_bar)
                        {
                            barRightScreenX += Math.Abs(barScreenX - barLeftScreenX);
                            barLeftScreenX = barScreenX;
                        }
                    }
                    else
                    {
                        // Candles are capped at 8 only with constant width, so they can widen when
                        // zoomed in otherwise. The border is dropped when the offset is 0, and
                        // left gets an extra −1 instead of +1.
                        if (constant_width && bar_width > 8)
                            bar_width = 8;

                        barborder = barborder && bar_draw_offset > 0;

                        barLeftScreenX = (int)Math.Floor(barScreenX - bar_width / 2.0) - 1;
                        barRightScreenX = (int)Math.Ceiling(barScreenX + bar_width / 2.0);
                    }

                    double barHigh = bar.High;
                    double barLow = bar.Low;

                    // Integer screen rows for the wick ends and the body edges; GetY maps each
                    // price value into the context's pixel space.
                    int high_screen_y = (int)context.GetY(barHigh);
                    int low_screen_y = (int)context.GetY(barLow);
                    int open_screen_y = (int)context.GetY(bar_open);
                    int close_screen_y = (int)context.GetY(bar_close);

                    int barResultOpen = (int)context.GetY(bar.Open);
                    int barResultClose = (int)context.GetY(bar.Close);

                    // Body rectangle from bar_open's row to bar_close's row. Without a border,
                    // width and height each grow by one pixel. It tests the field bar_border, not
                    // the local barborder that the candle branch may clear.
                    barRect = new Rectangle(
                        barLeftScreenX,
                        open_screen_y,
                        bar_border == YesNoEnum.Yes ? barRightScreenX - barLeftScreenX : barRightScreenX - barLeftScreenX + 1,
                        bar_border == YesNoEnum.Yes ? close_screen_y - open_screen_y : close_screen_y - open_screen_y + 1);

                    if (is_selected)
                    {
                        // Since x falls while scanning left, a grip is added only after at least
                        // 32 pixels from the last one, at the bar's close row.
                        if (last_selection_grip_x - next_bar_x >= 32)
                        {
                            SelectionGrips.Add(new Point((int)next_bar_x, barResultClose));
                            last_selection_grip_x = next_bar_x;
                        }
                    }

                    // Equal Open and Close falls through to Cross, whose colour in separate-colour
                    // mode is BarColor or LineColor, not the positive or negative colour.
                    if (bar.Open > bar.Close)
                    {
                        kind = KindOfBar.Negative;
                        bar_pen = red_bar_pen;
                        gdi_bar_pen = gdi_negative_bar_pen;
                        gdi_bar_close_pen = gdi_negative_bar_close_pen;
                        gdi_bar_open_pen = gdi_negative_bar_open_pen;
                        gdi_bar_brush = gdi_negative_bar_brush;
                    }
                    else if (bar.Open < bar.Close)
                    {
                        kind = KindOfBar.Positive;
                        bar_pen = green_bar_pen;
                        gdi_bar_pen = gdi_positive_bar_pen;
                        gdi_bar_close_pen = gdi_positive_bar_close_pen;
                        gdi_bar_open_pen = gdi_positive_bar_open_pen;
                        gdi_bar_brush = gdi_positive_bar_brush;
                    }
                    else
                    {
                        kind = KindOfBar.Cross;
                        bar_pen = cross_bar_pen;
                        gdi_bar_pen = gdi_cross_bar_pen;
                        gdi_bar_close_pen = gdi_cross_bar_close_pen;
                        gdi_bar_open_pen = gdi_cross_bar_open_pen;
                        gdi_bar_brush = gdi_cross_bar_brush;
                    }

                    // The line pen is selected first; the candle wick and any GDI call that does
                    // not reselect a pen draw with it.
                    if (use_gdi)
                    {
                        gdi.SelectObject(gdi_line_pen);
                    }

                    #region Draws bars

                    if (bar_type == BarTypes.Candlestick)
                    {

                        // Drawing line of a bar.
                        if (line_width == 1)
                        {
                            // A one-pixel wick is a line from low to high; wider wicks are filled
                            // with the line brush using the width split from above.
                            gdi.DrawLine(barScreenX, low_screen_y, barScreenX, high_screen_y);
                        }
                        else
                        {
                            gdi.FillRectangle(
                                barScreenX - line_width_div,
                                low_screen_y,
                                barScreenX + _line_width,
                                high_screen_y,
                                gdi_line_brush);
                        }

                        // Drawing body of a bar.
                        gdi.SelectObject(gdi_bar_brush);

                        // Open equals Close here, so both rows match and the body is a horizontal
                        // line across the bar.
                        if (kind == KindOfBar.Cross)
                        {
                            gdi.DrawLine(barLeftScreenX + 1, open_screen_y, barRightScreenX + 1, close_screen_y);
                        }
                        else if (barRect.Width <= line_width)
                        {
                            gdi.SelectObject(gdi_bar_pen);
                            gdi.DrawLine(barScreenX, open_screen_y, barScreenX, close_screen_y);
                        }
                        else if (barborder)
                        {
                            // Outlined with the pen still selected, the line pen from above, and
                            // filled with the bar brush just selected.
                            gdi.DrawRectangle(
                                barRect.Left + 1,
                                barRect.Top,
                                barRect.Right + 1,
                                barRect.Bottom + 1);
                        }
                        else
                        {
                            gdi.FillRectangle(
                                 barRect.Left + 1,
                                 barRect.Top,
                                 barRect.Right,
                                 barRect.Bottom,
                                 gdi_bar_brush);
                        }
                    }
                    else if (bar_type == BarTypes.OHLCBar || bar_type == BarTypes.HLCBar)
                    {
                        // Vertical high-low line, then a left tick at the real open (OHLC only)
                        // and a right tick at the real close. One-pixel ticks use their pens;
                        // wider ones are filled with the bar brush.
                        gdi.SelectObject(gdi_bar_pen);
                        gdi.SelectObject(gdi_bar_brush);

                        if (line_width == 1)
                        {
                            gdi.DrawLine(barScreenX, low_screen_y, barScreenX, high_screen_y - 1);
                        }
                        else
                        {
                            gdi.FillRectangle(
                                barScreenX - line_width_div,
                                low_screen_y + 1,
                                barScreenX + _line_width,
                                high_screen_y,
                                gdi_bar_brush);
                        }

                        if (bar_width > 1)
                        {
                            if (bar_type == BarTypes.OHLCBar)
                            {
                                if (open_width == 1)
                                {
                                    gdi.SelectObject(gdi_bar_open_pen);
                                    gdi.DrawLine(barLeftScreenX - 1, barResultOpen, barScreenX, barResultOpen);
                                }
                                else
                                {
                                    gdi.FillRectangle(
                                        barLeftScreenX - 1 - line_width_div,
                                        barResultOpen - open_width_div,
                                        barScreenX + _line_width,
                                        barResultOpen + _open_width,
                                        gdi_bar_brush);
                                }
                            }

                            if (close_width == 1)
                            {
                                gdi.SelectObject(gdi_bar_close_pen);
                                gdi.DrawLine(barScreenX, barResultClose, barRightScreenX + 1, barResultClose);
                            }
                            else
                            {
                                gdi.FillRectangle(
                                    barScreenX - line_width_div,
                                    barResultClose - close_width_div,
                                    barRightScreenX + _line_width,
                                    barResultClose + _close_width,
                                    gdi_bar_brush);
                            }
                        }
                        else if (wnd > 1)
                        {
                            if (close_width == 1)
                            {
                                gdi.SelectObject(gdi_bar_close_pen);
                                gdi.DrawLine(barScreenX, barResultClose, barRightScreenX + 1, barResultClose);
                            }
                            else
                            {
                                gdi.FillRectangle(
                                    barScreenX - line_width_div,
                                    barResultClose - close_width_div,
                                    barRightScreenX + _line_width,
                                    barResultClose + _close_width,
                                    gdi_bar_brush);
                            }
                        }
                    }
                    else if (bar_type == BarTypes.DotOnClose)
                    {
                        // Widths above 1 draw a circle sized by the line width in the bar pen and
                        // brush; width 1 sets a single pixel in the bar colour.
                        if (line_width > 1)
                        {
                            gdi.SelectObject(gdi_bar_pen);
                            gdi.SelectObject(gdi_bar_brush);
                            gdi.DrawCircle(barScreenX, barResultClose, line_width);
                        }
                        else
                        {
                            gdi.DrawPixel(barScreenX, barResultClose, bar_pen.Color);
                        }
                        
                    }
                    else if (bar_type == BarTypes.LineOnClose)
                    {
                        // cur holds the previous point, to the right, and Point.Empty means there
                        // is none yet, so the first bar only records its point. A bar landing
                        // exactly at screen (0,0) would also count as having no previous point.
                        Point new_cur = new Point(barScreenX, barResultClose);

                        if (!use_gdi)
                        {
                            if (cur != Point.Empty)
                                g.DrawLine(line_pen, new_cur, cur);
                        }
                        else if (cur != Point.Empty)
                        {
                            // Uses the pen selected before the style branches, gdi_line_pen.
                            gdi.DrawLine(new_cur, cur);
                        }
                        cur = new_cur;
                    }
                    else if (bar_type == BarTypes.Histogram)
                    {
                        // Vertical bar from the close down to min_y's row. For widths above 1 it
                        // becomes a rectangle: with x = 100 and width 3, from ceil(98.5) = 99 to
                        // ceil(101.5) = 102.
                        Point new_cur = new Point(barScreenX, barResultClose);

                        if (!use_gdi)
                        {
                            g.DrawLine(line_pen, new_cur.X, new_cur.Y, new_cur.X, (int)context.GetY(min_y));                            
                        }
                        else
                        {
                            gdi.SelectObject(gdi_bar_pen);

                            if (line_width == 1)
                            {
                                gdi.DrawLine(new_cur.X, new_cur.Y, new_cur.X, (int)context.GetY(min_y));
                            }
                            else
                            {
                                gdi.SelectObject(gdi_bar_brush);
                                gdi.DrawRectangle(
                                    (int)Math.Ceiling(new_cur.X - line_width / 2.0f),
                                    new_cur.Y,
                                    (int)Math.Ceiling(new_cur.X + line_width / 2.0f),
                                    (int)context.GetY(min_y));
                            }

                        }


                        cur = new_cur;
                    }
                    else if (bar_type == BarTypes.Area)
                    {
                        // Always drawn through g, since use_gdi is false for Area. Each segment
                        // fills the quad between this close, the previous close and the min_y
                        // baseline, widened by one pixel at each side so neighbours meet, then
                        // strokes the close line over it.
                        Point new_cur = new Point(barScreenX, barResultClose);

                        if (cur != Point.Empty)
                        {
                            g.FillPolygon(new SolidBrush(bar_pen.Color),
                                    new Point[]{       
                                        new Point(new_cur.X-1, (int)context.GetY(min_y)),
                                        new Point(new_cur.X-1, new_cur.Y),
                                        new Point(cur.X+1, cur.Y),
                                        new Point(cur.X+1, (int)context.GetY(min_y))
                                    }
                                );                                
                            g.DrawLine(line_pen, new_cur, cur);
                        }

                        cur = new_cur;
                    }
                    
                    #endregion

                    // Stops once a bar falls left of screen 0, even when drawRect.Left is
                    // negative.
                    if (next_bar_x < 0.0)
                    {
                        break;
                    }

                    i--;
                }
            }
            finally
            {
                // gdi exists only when use_gdi was set, so the check avoids disposing null.
                if (use_gdi)
                {
                    gdi.Dispose();
                }
            }

		}

        /// <summary>
        /// Stores the layout rectangle in the context only when bars exist. It turns the
        /// transparency percent into a fraction (25 gives 0.25) and maps the antialias setting to
        /// SmoothingMode, which Draw reads to choose between GDI and Graphics for LineOnClose.
        /// </summary>
        public override void AdjustLayout(ref System.Drawing.Rectangle drawRect)
        {
            if (Bars != null && Bars.Count != 0)
            {
                GraphComponentContext context = ComponentContext;
                if (context != null)
                    context.DrawRect = drawRect;

                BarCollection bars = this.Bars;
            }

            base.Transparency = graph_transparency / 100.0f;

            if (use_antialiasing == YesNoEnum.Yes)
                base.SmoothingMode = SmoothingMode.AntiAlias;
            else
                base.SmoothingMode = SmoothingMode.None;
        }

		/// <summary>
		/// Pixels per data unit on each axis. For example, an 800-pixel width over an X range of
		/// 400 gives 2. An empty or inverted range gives 0, which makes Draw return early.
		/// </summary>
		private void calc_scale()
		{
			GraphComponentContext context = ComponentContext;
            if (context != null)
            {
                if ((context.MaxX - context.MinX) > 0)
                    Scales.XScale = (double)context.DrawRect.Width / (double)(context.MaxX - context.MinX);
                else
                    Scales.XScale = 0;
                if ((context.MaxY - context.MinY) > 0)
                    Scales.YScale = (double)context.DrawRect.Height / (context.MaxY - context.MinY);
                else
                    Scales.YScale = 0;
            }
		}

		/// <summary>
		/// Only widens the shared X range to cover the whole series; it never narrows it.
		/// </summary>
		public override void UpdateRangeX()
		{
			GraphComponentContext context = ComponentContext;
            if (context != null)
            {
                if (Bars.Count > 0)
                {
                    double workMax = ((IDataSeries)Bars).MaxX;
                    double workMin = ((IDataSeries)Bars).MinX;

                    if (workMax > context.MaxX)
                        context.MaxX = workMax;
                    if (workMin < context.MinX)
                        context.MinX = workMin;
                }
            }
		}

		/// <summary>
		/// Chooses a Y range by scale type. Fixed uses the user limits, Absolute takes the context
		/// as is, and AbsoluteAndSeries uses the whole series' extremes, merged with the context in
		/// overlay mode. The other types scan the visible bars from a seed. Any type not named
		/// below keeps max_y and min_y from the previous call as that seed.
		/// </summary>
		public override void UpdateRangeY()
		{
			GraphComponentContext context = ComponentContext;
            if (context != null)
            {
                if (scale_type == ScaleTypes.FixedScale)
                {
                    max_y = MaxYScale;
                    min_y = MinYScale;
                }
                else if (scale_type == ScaleTypes.AbsoluteScale)
                {
                    max_y = context.MaxY;
                    min_y = context.MinY;
                }
                else if (scale_type == ScaleTypes.AbsoluteAndSeriesScale)
                {
                    if (!OverlayYScaleCached)
                    {
                        max_y = ((IDataSeries)Bars).MaxY;
                        min_y = ((IDataSeries)Bars).MinY;
                    }
                    else
                    {
                        max_y = Math.Max(((IDataSeries)Bars).MaxY, context.MaxY);
                        min_y = Math.Min(((IDataSeries)Bars).MinY, context.MinY);
                    }
                }
                else
                {

                    if (scale_type == ScaleTypes.SeriesScale)
                    {
                        // Without overlay the seeds are MinValue and MaxValue, so only visible
                        // bars count. If no bar is visible, those extremes are what reach the
                        // context below.
                        if (!OverlayYScaleCached)
                        {
                            max_y = double.MinValue;
                            min_y = double.MaxValue;
                        }
                        else
                        {
                            max_y = context.MaxY;
                            min_y = context.MinY;
                        }
                    }
                    else if (scale_type == ScaleTypes.AbsoluteAndVisibleSeriesScale)
                    {
                        max_y = context.MaxY;
                        min_y = context.MinY;
                    }

                    // Same right-edge scan as Draw. The loop stops at the first bar left of screen
                    // 0, so only bars on screen shape the range.
                    int i = Bars.Count - 1;
                    double rightX = context.RightX;
                    while (i >= 0 && Bars[i].X > rightX)
                        i--;

                    Bar bar;
                    while (i >= 0)
                    {
                        bar = (Bar)Bars[i];

                        double screenX = context.GetX(bar.X);

                        if (screenX < 0)
                            break;

                        // assert for NaN
                        if (!Double.IsNaN(screenX))
                        {
                            if (bar.High > max_y)
                                max_y = bar.High;
                            if (bar.Low < min_y)
                                min_y = bar.Low;
                        }
                        i--;
                    }
                }

                // Normally the range only widens the context. In indicator mode, Series and
                // AbsoluteAndSeries overwrite it even when narrower. For example, a context of
                // 0..200 with visible bars spanning 90..110 becomes 90..110.
                if (!IndicatorMode)
                {
                    if (max_y > context.MaxY)
                        context.MaxY = max_y;
                    if (min_y < context.MinY)
                        context.MinY = min_y;
                }
                else
                {
                    if (max_y > context.MaxY ||
                        scale_type == ScaleTypes.SeriesScale || scale_type == ScaleTypes.AbsoluteAndSeriesScale)
                        context.MaxY = max_y;

                    if (min_y < context.MinY ||
                        scale_type == ScaleTypes.SeriesScale || scale_type == ScaleTypes.AbsoluteAndSeriesScale)
                        context.MinY = min_y;
                }
            }
		}

        #region Transparency Percent

        /// <summary>
        /// Out-of-range values store the inherited Transparency value, which AdjustLayout sets as a
        /// 0..1 fraction, instead of the given number.
        /// </summary>
        public float GraphTransparency
        {
            get
            {
                return (float)configurable_properties["Transparency Percent"];
            }
            set
            {
                if (value >= 0 && value <= 100)
                    configurable_properties["Transparency Percent"] = value;
                else
                    configurable_properties["Transparency Percent"] = Transparency;
            }
        }

        /// <summary>
        /// Accepts 0 through 100 inclusive.
        /// </summary>
        private void OnTransparencyPercentValidate(object sender, PropertySpecValidateEventArgs e)
        {
            if ((float)e.NewValue >= 0 && (float)e.NewValue <= 100)
                e.Correct = true;
            else
                e.Correct = false;
        }

        #endregion

		#region UseAntialiasing
		/// <summary>
		/// Takes effect through AdjustLayout, which turns it into the inherited SmoothingMode.
		/// </summary>
		public YesNoEnum UseAntialiasing
		{
			get
			{
				return (YesNoEnum)configurable_properties["Use Antialiasing"];
			}
			set
			{
				configurable_properties["Use Antialiasing"] = value;
			}
		}
		#endregion

        #region Bar Colors

        //Positive Bar Color

        public Color PositiveBarColor
        {
            // These accessors only read and write the table; Draw sees the colours after
            // update_cached_properties rebuilds the pens.
            get
            {
                return (Color)configurable_properties["Positive Bar Color"];
            }
            set
            {
                configurable_properties["Positive Bar Color"] = value;
            }
        }

        //Negative Bar Color

        public Color NegativeBarColor
        {
            get
            {
                return (Color)configurable_properties["Negative Bar Color"];
            }
            set
            {
                configurable_properties["Negative Bar Color"] = value;
            }
        }

        #endregion

        #region Line, open, close widths

        //Line Width

        public int LineWidth
        {
            get
            {
                return (int)configurable_properties["Line Width"];
            }
            set
            {
                configurable_properties["Line Width"] = value;
            }
        }

        public int OpenWidth
        {
            get
            {
                return (int)configurable_properties["Open Width"];
            }
            set
            {
                configurable_properties["Open Width"] = value;
            }
        }

        public int CloseWidth
        {
            get
            {
                return (int)configurable_properties["Close Width"];
            }
            set
            {
                configurable_properties["Close Width"] = value;
            }
        }

        /// <summary>
        /// Zero and negative widths are rejected. Width 1 selects the thin line paths in Draw, and
        /// larger widths select the filled rectangle paths.
        /// </summary>
        private void OnLineWidthValidate(object sender, PropertySpecValidateEventArgs e)
        {
            e.Correct = (int)e.NewValue >= 1;
        }

        #endregion

        #region Line color

        public Color LineColor
        {
            get
            {
                return (Color)configurable_properties["Line Color"];
            }
            set
            {
                configurable_properties["Line Color"] = value;
            }
        }
        #endregion

        #region Border
        // Bar Border
        public YesNoEnum BarBorder
        {
            get
            {
                return (YesNoEnum)configurable_properties["Border"];
            }
            set
            {
                configurable_properties["Border"] = value;
            }
        }
        #endregion

        #region Bar Type
        public BarTypes BarType
        {
            get
            {
                return (BarTypes)configurable_properties["Bar Type"];
            }
            set
            {
                configurable_properties["Bar Type"] = value;
            }
        }

        /// <summary>
        /// Accepts every value, since Correct is left untouched, and only asks for the chart to be
        /// rebuilt.
        /// </summary>
        private void BarType_Validate(object sender, PropertySpecValidateEventArgs e)
        {
            NeedToRebuildChart = true;
        }
        #endregion

        #region Color Bars

        // Color Bars
        public YesNoEnum ColorBars
        {
            get
            {
                return (YesNoEnum)configurable_properties["Color Bars"];
            }
            set
            {
                configurable_properties["Color Bars"] = value;
            }
        }

        //Bar Color

        public Color BarColor
        {
            get
            {
                return (Color)configurable_properties["Bar Color"];
            }
            set
            {
                configurable_properties["Bar Color"] = value;
            }
        }

        #endregion

        /// <summary>
        /// Matters only for the slot width when xscale is at least 1, and for capping candle width
        /// at 8.
        /// </summary>
        public bool ConstantWidth
        {
            get
            {
                return (bool)configurable_properties["Constant Width"];
            }
            set
            {
                configurable_properties["Constant Width"] = value;
            }
        }


        /// <summary>
        /// A change recreates the "Scale Type" property with the enum for the new mode.
        /// UpdateRangeY and update_properties_state also branch on it.
        /// </summary>
        public bool IndicatorMode
        {
            get
            {
                return _SymbolCompareMode;
            }
            set
            {
                if (value != _SymbolCompareMode)
                {
                    _SymbolCompareMode = value;
                    update_scale_type_mode();
                }
            }
        }

        /// <summary>
        /// The current choice is saved as a number, the spec is replaced with one of another enum
        /// type, and the number is written back through ScaleType. Normal mode uses BarScaleTypes;
        /// indicator mode uses SymbolOverlayScaleTypes with overlay or the full ScaleTypes without
        /// it. Enum.ToObject accepts the number even when the new enum has no member for it.
        /// </summary>
        private void update_scale_type_mode()
        {
            ScaleTypes old_value = (ScaleTypes)(int)configurable_properties["Scale Type"];

            configurable_properties.Properties.Remove("Scale Type");

            if (!IndicatorMode)
                configurable_properties.Properties.Add(new PropertySpec("Scale Type", typeof(BarScaleTypes), "Scaling"));
            else
            {
                if (OverlayYScaleCached)
                    configurable_properties.Properties.Add(new PropertySpec("Scale Type", typeof(BarGraph.SymbolOverlayScaleTypes), "Scaling"));
                else
                    configurable_properties.Properties.Add(new PropertySpec("Scale Type", typeof(ScaleTypes), "Scaling"));
            }

            ScaleType = old_value;
        }

        public ScaleTypes ScaleType
        {
            get
            {
                // Read through int because the stored value's enum type changes with the mode; the
                // numbers line up with ScaleTypes.
                return (ScaleTypes)(int)configurable_properties["Scale Type"];
            }
            set
            {
                // Stored as the enum the "Scale Type" property currently has, which depends on
                // the mode; the values are the same numbers.
                configurable_properties["Scale Type"] = Enum.ToObject(configurable_properties.Properties["Scale Type"].Type, (int)value);
            }
        }


        public YesNoEnum LogarithmicYScale
        {
            get
            {
                return (YesNoEnum)configurable_properties["Logarithmic Y Scale"];
            }
            set
            {
                configurable_properties["Logarithmic Y Scale"] = value;
            }
        }

        /// <summary>
        /// Does not reject the value. It refreshes browsability and context decorators, including
        /// the context's logarithmic flag, and requests a rebuild.
        /// </summary>
        private void LogarithmicYScale_Validate(object sender, PropertySpecValidateEventArgs e)
        {
            update_properties_state();
            NeedToRebuildChart = true;
        }

        public YesNoEnum OverlayYScale
        {
            get
            {
                return (YesNoEnum)configurable_properties["Overlay Y Scale"];
            }
            set
            {
                configurable_properties["Overlay Y Scale"] = value;
            }
        }

        /// <summary>
        /// Overlay changes which decorator update_properties_state installs, so the state is
        /// refreshed before the rebuild is requested.
        /// </summary>
        private void OverlayYScale_Validate(object sender, PropertySpecValidateEventArgs e)
        {
            update_properties_state();
            NeedToRebuildChart = true;
        }

        #region Max and Min Y

        public double MaxYScale
        {
            get
            {
                return (double)configurable_properties["Max Y"];
            }
            set
            {
                configurable_properties["Max Y"] = value;
            }
        }

        /// <summary>
        /// Max must exceed the current Min. For example, with Min 10, setting Max to 10 is
        /// rejected. From the 0/0 defaults, raising Min first fails, so Max has to be set first.
        /// </summary>
        private void OnMaxYScaleValidate(object sender, PropertySpecValidateEventArgs e)
        {
            e.Correct = (double)e.NewValue > MinYScale;
        }


        public double MinYScale
        {
            get
            {
                return (double)configurable_properties["Min Y"];
            }
            set
            {
                configurable_properties["Min Y"] = value;
            }
        }

        private void OnMinYScaleValidate(object sender, PropertySpecValidateEventArgs e)
        {
            e.Correct = (double)e.NewValue < MaxYScale;
        }

        #endregion

        /// <summary>
        /// Syncs the fixed limits with the computed range, decides which properties the editor
        /// shows for the current style, chooses the Y-scale context decorator and pushes the
        /// logarithmic flag into the context. The last line dereferences ComponentContext, so the
        /// context must be set by then.
        /// </summary>
        private void update_properties_state()
        {
            if (_suppress_update_properties_state)
                return;

            _suppress_update_properties_state = true;

            // Copied only while the previous type was not FixedScale, so limits the user set in
            // fixed mode are not replaced by the computed range. The guard stays set only during
            // these writes.
            if (_previous_scale_type != ScaleTypes.FixedScale)
            {
                MaxYScale = this.max_y;
                MinYScale = this.min_y;
            }

            _previous_scale_type = ScaleType;


            _suppress_update_properties_state = false;


            configurable_properties.Properties["Max Y"].IsBrowsable = ScaleType == ScaleTypes.FixedScale;
            configurable_properties.Properties["Min Y"].IsBrowsable = ScaleType == ScaleTypes.FixedScale;


            // "Color Bars" is offered for non-candles. "Bar Color" shows when non-candles use one
            // colour, or for Area and Histogram. The positive and negative colours show for
            // candles, or when colour bars are on. These tests mix the BarType property with the
            // cached bar_type field.
            bool not_candlestick = this.BarType != BarTypes.Candlestick;
            configurable_properties.Properties["Color Bars"].IsBrowsable = not_candlestick;

            bool use_positive_negative = not_candlestick && ColorBars == YesNoEnum.Yes;
            configurable_properties.Properties["Bar Color"].IsBrowsable =
                        (not_candlestick && !use_positive_negative) || (bar_type == BarTypes.Area || bar_type == BarTypes.Histogram);
            configurable_properties.Properties["Positive Bar Color"].IsBrowsable = !not_candlestick ? true : use_positive_negative;
            configurable_properties.Properties["Negative Bar Color"].IsBrowsable = !not_candlestick ? true : use_positive_negative;


            // Valid for candlestick only:
            configurable_properties.Properties["Constant Width"].IsBrowsable = (this.BarType == BarTypes.Candlestick);
            configurable_properties.Properties["Border"].IsBrowsable = (this.BarType == BarTypes.Candlestick);

            // Line colour shows for candles, split-colour bars and Area, but never for Histogram.
            configurable_properties.Properties["Line Color"].IsBrowsable = ((!not_candlestick || use_positive_negative)
                        || bar_type == BarTypes.Area) && bar_type != BarTypes.Histogram;

            // Valid for OHLC bar only:
            configurable_properties.Properties["Open Width"].IsBrowsable = (bar_type == BarTypes.OHLCBar);

            // Valid for OHLC bar and HLC bar;
            configurable_properties.Properties["Close Width"].IsBrowsable = (bar_type == BarTypes.OHLCBar || bar_type == BarTypes.HLCBar);


            configurable_properties.Properties["Overlay Y Scale"].IsBrowsable = IndicatorMode;


            // In normal mode, only a non-parent component gets its own user-defined Y scale. In
            // indicator mode it gets one unless the scale is Absolute, AbsoluteAndVisibleSeries or
            // overlaid.
            bool re_create_container_decorator = false;
            
            if (!IndicatorMode)
            {
                if (IsParentGraphComponent)
                    re_create_container_decorator = false;
                else
                    re_create_container_decorator = true;
            }
            else
            {
                if (ScaleType == ScaleTypes.AbsoluteScale || ScaleType == ScaleTypes.AbsoluteAndVisibleSeriesScale || (IndicatorMode && OverlayYScale == YesNoEnum.Yes))
                    re_create_container_decorator = false;
                else
                    re_create_container_decorator = true;
            }


            if (re_create_container_decorator)
            {
                // Set to null first so the old decorator is released before a new one wraps
                // ComponentContext.
                UserDefinedContext = null;
                UserDefinedContext = new UserDefinedYScaleGraphComponentContextDecorator(ComponentContext);
            }
            else
            {
                UserDefinedContext = null;
            }

            // Overlay replaces whatever was chosen above with an overlay decorator carrying the
            // stored displacement.
            if (OverlayYScale == YesNoEnum.Yes)
            {
                OverlayYScaleGraphComponentContextDecorator new_UserDefinedContext = new OverlayYScaleGraphComponentContextDecorator(ComponentContext);
                UserDefinedContext = new_UserDefinedContext;
                new_UserDefinedContext.OverlayYDisplace = _overlay_y_displace;
            }


            ComponentContext.LogarithmicYScale = LogarithmicYScale == YesNoEnum.Yes;
        }

		#region Properties
		
		/// <summary>
		/// Returns a PropertyTable, with the configurabe properties of this object.
		/// </summary>
		public PropertyTable Properties
		{
			get
			{
				// The table's name is set on every read, so it is correct even for a table rebuilt
				// by internal_construct.
				configurable_properties.Name = "Bar Graph";
				return configurable_properties;
			}
		}

        /// <summary>
        /// Kept so an overlay decorator created later in update_properties_state receives the same
        /// displacement.
        /// </summary>
        double _overlay_y_displace;

        public double OverlayYDisplace
        {
            set
            {
                _overlay_y_displace = value;

                // Also updates the current context immediately when it is already an overlay
                // decorator; otherwise only the stored value changes.
                OverlayYScaleGraphComponentContextDecorator ctx = ComponentContext as OverlayYScaleGraphComponentContextDecorator;
                if (ctx != null)
                    ctx.OverlayYDisplace = _overlay_y_displace;
            }
        }

		#endregion

        /// <summary>
        /// Runs after every property change once SetValue is hooked. The overlay flag is updated
        /// first, because rebuilding the "Scale Type" property must happen before scale_type is
        /// read near the end. The pens are rebuilt, native handles are flagged for rebuilding, and
        /// update_properties_state runs last.
        /// </summary>
        private void update_cached_properties()
        {
            bool oysc = this.OverlayYScale == YesNoEnum.Yes;
            if (OverlayYScaleCached != oysc)
            {
                OverlayYScaleCached = oysc;
                update_scale_type_mode();
            }


            bar_border = BarBorder;
            line_width = LineWidth;
            open_width = OpenWidth;
            close_width = CloseWidth;
            bar_type = this.BarType;
            line_color = LineColor;

            graph_transparency = GraphTransparency;
            use_antialiasing = UseAntialiasing;

            // Creates pens.
            bool use_background_color = bar_type == BarTypes.Area || bar_type == BarTypes.Histogram;

            // In single-colour mode one BarColor pen serves all bar, dot and line fields, and the
            // close and open pens share objects too. Area and Histogram then get a separate
            // LineColor line pen.
            if (this.BarType != BarTypes.Candlestick && this.ColorBars == YesNoEnum.NO)
            {
                // If you do not use the neutral background - use a unified line and bar color.

                red_bar_pen = red_dot_pen = green_bar_pen = green_dot_pen = cross_bar_pen = cross_dot_pen = line_pen =
                    new Pen(BarColor, line_width);

                cross_bar_close_pen = red_bar_close_pen = green_bar_close_pen = new Pen(BarColor, close_width);
                cross_bar_open_pen = red_bar_open_pen = green_bar_open_pen = new Pen(BarColor, open_width);

                if (use_background_color)
                {
                    line_pen = new Pen(line_color, line_width);
                }
            }
            else
            {
                // Split colours: negative and positive pens from their own colours. The cross pens
                // use BarColor for Area and Histogram and LineColor otherwise, and the line always
                // uses LineColor.
                red_bar_pen = new Pen(NegativeBarColor, line_width);
                red_bar_close_pen = new Pen(NegativeBarColor, close_width);
                red_bar_open_pen = new Pen(NegativeBarColor, open_width);
                red_dot_pen = new Pen(new SolidBrush(NegativeBarColor), 1.0f);

                green_bar_pen = new Pen(PositiveBarColor, line_width);
                green_bar_close_pen = new Pen(PositiveBarColor, close_width);
                green_bar_open_pen = new Pen(PositiveBarColor, open_width);
                green_dot_pen = new Pen(new SolidBrush(PositiveBarColor), 1.0f);

                cross_bar_pen = new Pen((use_background_color ? BarColor : line_color), line_width);
                cross_bar_close_pen = new Pen((use_background_color ? BarColor : line_color), close_width);
                cross_bar_open_pen = new Pen((use_background_color ? BarColor : line_color), open_width);
                cross_dot_pen = new Pen(new SolidBrush((use_background_color ? BarColor : line_color)), 1.0f);

                line_pen = new Pen(line_color, line_width);
            }

            //Set styles
            if (LineWidth > 1 || open_width > 1 || close_width > 1)
            {
                if (this.BarType != BarTypes.Candlestick && this.BarType != BarTypes.HLCBar && this.BarType != BarTypes.OHLCBar)
                {
                    line_pen.SetLineCap(LineCap.Round, LineCap.Triangle, DashCap.Flat);
                }
                else
                {
                    red_bar_pen.SetLineCap(LineCap.Flat, LineCap.Flat, DashCap.Flat);
                    red_bar_close_pen.SetLineCap(LineCap.Flat, LineCap.Flat, DashCap.Flat);
                    red_bar_open_pen.SetLineCap(LineCap.Flat, LineCap.Flat, DashCap.Flat);
                    red_dot_pen.SetLineCap(LineCap.Flat, LineCap.Flat, DashCap.Flat);

                    green_bar_pen.SetLineCap(LineCap.Flat, LineCap.Flat, DashCap.Flat);
                    green_bar_close_pen.SetLineCap(LineCap.Flat, LineCap.Flat, DashCap.Flat);
                    green_bar_open_pen.SetLineCap(LineCap.Flat, LineCap.Flat, DashCap.Flat);
                    green_dot_pen.SetLineCap(LineCap.Flat, LineCap.Flat, DashCap.Flat);

                    cross_bar_pen.SetLineCap(LineCap.Flat, LineCap.Flat, DashCap.Flat);
                    cross_bar_close_pen.SetLineCap(LineCap.Flat, LineCap.Flat, DashCap.Flat);
                    cross_bar_open_pen.SetLineCap(LineCap.Flat, LineCap.Flat, DashCap.Flat);
                    cross_dot_pen.SetLineCap(LineCap.Flat, LineCap.Flat, DashCap.Flat);

                    line_pen.SetLineCap(LineCap.Flat, LineCap.Flat, DashCap.Flat);

                }
            }

            constant_width = ConstantWidth;

            // A new pen is built on every update; DashStyles members without a match fall back to
            // a solid line.
            session_brake_pen = new Pen(SessionBrakeColor, SessionBrakeWidth);

            switch (SessionBrakeStyle)
            {
                case DashStyles.Dash:
                    session_brake_pen.DashStyle = DashStyle.Dash;
                    break;
                case DashStyles.DotDash:
                    session_brake_pen.DashStyle = DashStyle.DashDot;
                    break;
                case DashStyles.DotDotDot:
                    session_brake_pen.DashStyle = DashStyle.DashDotDot;
                    break;
                case DashStyles.Dot:
                    session_brake_pen.DashStyle = DashStyle.Dot;
                    break;
                case DashStyles.Solid:
                default:
                    session_brake_pen.DashStyle = DashStyle.Solid;
                    break;
            }

            // Cached for UpdateRangeY, which runs without reading the table.
            scale_type = ScaleType;
            max_y_scale = MaxYScale;
            min_y_scale = MinYScale;

            // Makes the next GDI draw rebuild the native handles from the new pens.
            _recache_gdi_objects = true;

            update_properties_state();
        }

        /// <summary>
        /// Any table change rebuilds the whole cache; the handler is attached only after defaults
        /// or loaded values are in place.
        /// </summary>
        private void configurable_properties_SetValue(object sender, PropertySpecEventArgs e)
        {
            update_cached_properties();
        }

        #region ICustomSerializable Members

        /// <summary>
        /// Colours come from the stored data, so the dark-background reset is marked done. Loading
        /// runs before the cache is built, and SetValue is hooked last so the many setters in
        /// Serialize do not each trigger a rebuild.
        /// </summary>
        public BarGraph(Serializer serializer)
        {
            _default_colors_are_initialized = true;
            this.Serialize(serializer);
            this.update_cached_properties();
            configurable_properties.SetValue += configurable_properties_SetValue;
        }

        /// <summary>
        /// Each value goes through DataElement with its current value and the result is assigned
        /// back, so the same method serves saving and loading. The element names, including those
        /// with spaces, are the stored format.
        /// </summary>
        public virtual void Serialize(Serializer serializer)
        {
            if (serializer.Loading)
            {
                // On load, the table and defaults are rebuilt first. Clearing _first_bars_load
                // stops the Bars setter from replacing the loaded style with LineOnClose.
                this.internal_construct();
                _first_bars_load = false;
            }

            serializer.StartElement("BarGraph");

            GraphTransparency = serializer.DataElement("GraphTransparency", GraphTransparency);

            UseAntialiasing = (YesNoEnum)serializer.DataElement("UseAntialiasing", UseAntialiasing);

            // Passed as ScaleTypes whatever enum the property currently holds; the ScaleType
            // setter converts the number back.
            ScaleType = (ScaleTypes)serializer.DataElement("ScaleType", ScaleType, typeof(ScaleTypes));
            MaxYScale = serializer.DataElement("MaxYScale", MaxYScale);
            MinYScale = serializer.DataElement("MinYScale", MinYScale);

            LineColor = serializer.DataElement("LineColor", LineColor);
            LineWidth = serializer.DataElement("LineWidth", LineWidth);

            PositiveBarColor = serializer.DataElement("PositiveBarColor", PositiveBarColor);
            NegativeBarColor = serializer.DataElement("NegativeBarColor", NegativeBarColor);
            BarBorder = serializer.DataElement("BarBorder", BarBorder);
            BarType = (BarTypes)serializer.DataElement("BarType", BarType, BarType.GetType());

            ColorBars = serializer.DataElement("Color Bars", ColorBars);
            BarColor = serializer.DataElement("Bar Color", BarColor);

            ConstantWidth = serializer.DataElement("Constant Width", ConstantWidth);

            // Fields added in later format versions are read only when the data is new enough.
            // Older files keep the defaults: linear scale before 11, no overlay before 12,
            // one-pixel open and close widths before 15.
            if (serializer.ActualFormatVersion >= 11)
                LogarithmicYScale = (YesNoEnum)serializer.DataElement("LogarithmicYScale", LogarithmicYScale, typeof(YesNoEnum));

            if (serializer.ActualFormatVersion >= 12)
            {
                OverlayYScale = (YesNoEnum)serializer.DataElement("OverlayYScale", OverlayYScale, typeof(YesNoEnum));
            }

            if (serializer.ActualFormatVersion >= 15)
            {
                OpenWidth = serializer.DataElement("OpenWidth", OpenWidth);
                CloseWidth = serializer.DataElement("CloseWidth", CloseWidth);
            }

            serializer.EndElement();

            // Recorded after loading, so the first update_properties_state sees a loaded
            // FixedScale and keeps the loaded limits instead of the uncomputed range.
            if (serializer.Loading)
                _previous_scale_type = ScaleType;
        }

        #endregion

        #region Series Properties

        /// <summary>
        /// Lets the Bars setter apply its style default only on the first non-null series.
        /// </summary>
        bool _first_bars_load = true;
        BarCollection _bars;
        public BarCollection Bars
        {
            get
            {
                return _bars;
            }
            set
            {
                // On the first non-null series only, tick or volume bars with a multiplier of 1
                // switch the style to LineOnClose. Later assignments keep whatever style is set.
                if (_first_bars_load && value != null)
                {
                    _first_bars_load = false;

                    if (value.BarType == talmeZa.Data.BarType.Tick || value.BarType == talmeZa.Data.BarType.Volume)
                    {
                        if (value.IntervalMultiplier == 1)
                        {
                            this.BarType = BarTypes.LineOnClose;
                        }
                    }
                }

                _bars = value;

            }
        }

        /// <summary>
        /// Fast is one of the inputs to use_gdi in Draw, which affects LineOnClose under
        /// antialiasing.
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
                
                // If for some reason setting Fast == false
                // does not result in different rendering
                // results, it may be caused by cached GDI
                // attributes. Of course, this assignment causes
                // slight performance degradation, but it is worth it!
                _recache_gdi_objects = true;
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
                // Changes only when the value differs, then refreshes the decorator choice, which
                // in normal mode depends on this flag.
                if (base.IsParentGraphComponent != value)
                {
                    base.IsParentGraphComponent = value;
                    update_properties_state();
                }
            }
        }

        #endregion
    }
}
