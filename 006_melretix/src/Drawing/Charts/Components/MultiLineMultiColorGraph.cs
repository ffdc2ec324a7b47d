/*
 * Draws several data series over one shared X axis, walking right to left from the context's right
 * edge to the left edge of the draw rectangle. Each series is drawn as connected lines or as
 * vertical bars from the zero baseline. Each value can override its series' colour, width and dash
 * style. Settings live in a PropertyTable and are copied into private fields by
 * update_cached_properties, which Draw, draw_marker and UpdateRangeY then read. That copy runs on
 * every SetValue event once subscribed, on context changes and when Fast changes. Drawing uses
 * either GDI+ pens or, in Fast mode, GdiGraphics with GDI pens and brushes cached in two
 * hashtables that are emptied whenever property state is refreshed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using melretix.Serialization;
using melretix.Drawing.Charts.Components.Collections;
using melretix.Windows.Forms;

namespace melretix.Drawing.Charts.Components
{
    [CustomSerializable("{15029927-3AF1-4651-8317-0E99D030A9F9}")]
    public class MultiLineMultiColorGraph : GraphComponentDecorator, IConfigurableProperties, ICustomSerializable, IScale
    {
        /// <summary>
        /// The first flag makes OnContextChanged apply default colours and subscribe to SetValue
        /// only once. The second stops update_properties_state from re-entering itself while it
        /// writes Max Y and Min Y.
        /// </summary>
        bool _default_colors_are_initialized, _suppress_update_properties_state;

        /// <summary>
        /// Registers the eleven editable properties under their display categories, fills in
        /// defaults, then attaches validators, so the defaults go in before any validator is
        /// attached.
        /// </summary>
        void create_properties()
        {
            configurable_properties.Properties.Add(new PropertySpec("Transparency Percent"
                , typeof(float)
                , "Layer"));
            configurable_properties.Properties.Add(new PropertySpec("Use Antialiasing"
                , typeof(YesNoEnum)
                , "Layer"));
            configurable_properties.Properties.Add(new PropertySpec("Scale Type"
                , typeof(ScaleTypes)
                , "Scaling"));
            configurable_properties.Properties.Add(new PropertySpec("Max Y"
                , typeof(double)
                , "Scaling"));
            configurable_properties.Properties.Add(new PropertySpec("Min Y"
                , typeof(double)
                , "Scaling"));
            configurable_properties.Properties.Add(new PropertySpec("Displace"
                , typeof(int)
                , "MultiLine"));
            configurable_properties.Properties.Add(new PropertySpec("Style"
                , typeof(MarkerStyles)
                , "Marker"));
            configurable_properties.Properties.Add(new PropertySpec("Line Color"
                , typeof(Color)
                , "Marker"));
            configurable_properties.Properties.Add(new PropertySpec("Fill Color"
                , typeof(Color)
                , "Marker"));
            configurable_properties.Properties.Add(new PropertySpec("Fill"
                , typeof(YesNoEnum)
                , "Marker"));
            configurable_properties.Properties.Add(new PropertySpec("Marker Size"
                , typeof(int)
                , "Marker"));

            // Empty marker colours are placeholders until initialize_colors runs on the first
            // non-null context, or until loading supplies stored colours.
            MarkerLineColor = Color.Empty;
            MarkerFillColor = Color.Empty;

            GraphTransparency = 0;
            UseAntialiasing = YesNoEnum.Yes;
            ScaleType = ScaleTypes.Screen;
            // Both bounds start at 0, a pair the Max Y validator would not accept because 0 is not
            // greater than 0, which is why validators are attached only after this block.
            MaxYScale = MinYScale = 0;
            LineDisplace = 0;
            MarkerStyle = MarkerStyles.None;
            MarkerFill = YesNoEnum.No;
            MarkerSize = 1;

            configurable_properties.Properties["Marker Size"].Validate += new PropertySpecValidateEventHandler(OnMarkerSizeValidate);
            configurable_properties.Properties["Transparency Percent"].Validate += new PropertySpecValidateEventHandler(OnTransparencyPercentValidate);
            configurable_properties.Properties["Max Y"].Validate += new PropertySpecValidateEventHandler(OnMaxYScaleValidate);
            configurable_properties.Properties["Min Y"].Validate += new PropertySpecValidateEventHandler(OnMinYScaleValidate);

            // Max Y and Min Y are only editable under the UserDefined scale type, and
            // update_properties_state keeps this in step later.
            configurable_properties.Properties["Max Y"].IsBrowsable = false;
            configurable_properties.Properties["Min Y"].IsBrowsable = false;
        }

        /// <summary>
        /// Sets both marker colours to red. It is called once from OnContextChanged, before the
        /// SetValue handler is attached, so these writes do not themselves trigger a cache refresh.
        /// </summary>
        void initialize_colors()
        {
            Color color = Color.Red;

            MarkerLineColor = color;
            MarkerFillColor = color;
        }

        /// <summary>
        /// On the first call with a non-null context, applies default colours and starts listening
        /// for property edits. Every call then refreshes the cached fields, which also rebuilds the
        /// marker pen and brush and the property state.
        /// </summary>
        protected override void OnContextChanged()
        {
            if (!_default_colors_are_initialized)
                if (ComponentContext != null)
                {
                    _default_colors_are_initialized = true;
                    initialize_colors();
                    configurable_properties.SetValue += new PropertySpecEventHandler(configurable_properties_SetValue);
                }
            update_cached_properties();
        }

        void internal_construct()
        {
            create_properties();
        }

        /// <summary>
        /// GDI pens keyed by the combined colour/dash/width key computed in Draw, and GDI brushes
        /// keyed by ARGB; both outlive a single Draw call and are disposed in
        /// update_properties_state and the finalizer.
        /// </summary>
        Hashtable pens_hash = new Hashtable();
        Hashtable brushes_hash = new Hashtable();

        /// <summary>
        /// Scale type seen at the last update_properties_state. Leaving UserDefined is what
        /// triggers copying the current Y range into Max Y and Min Y.
        /// </summary>
        ScaleTypes _previous_scale_type = ScaleTypes.Shared;
        
        PropertyTable configurable_properties = new PropertyTable();
        
        /// <summary>
        /// Per-series defaults indexed by series position. Draw reads one entry for every value in
        /// a data point, so it needs at least that many entries.
        /// </summary>
        public PlotDescriptionCollection InitialPlotsSettings = new PlotDescriptionCollection();

        /// <summary>
        /// Extremes stay NaN until UpdateRangeX or UpdateRangeY fills them. A NaN max_y stops
        /// update_properties_state from copying the range into the Max Y and Min Y properties.
        /// </summary>
        protected double max_x = double.NaN;
        protected double max_y = double.NaN;
        
        protected double min_x = double.NaN;
        protected double min_y = double.NaN;

        public MultiLineMultiColorGraph()
        {
            internal_construct();
        }

        public MultiLineMultiColorGraph(GraphComponent aggComponent)
            : base(aggComponent)
        {
            internal_construct();
        }

        /// <summary>
        /// Releases the cached GDI handles that Draw's Fast path left in the two hashtables.
        /// </summary>
        ~MultiLineMultiColorGraph()
        {
            foreach (GdiHandle pen in pens_hash.Values)
                pen.Dispose();
            pens_hash.Clear();

            foreach (GdiHandle brush in brushes_hash.Values)
                brush.Dispose();
            brushes_hash.Clear();
        }

        /// <summary>
        /// Scales are refreshed first, and nothing is drawn when there is no data or either axis
        /// range is zero. For each series index, drawing starts at the rightmost point n and walks
        /// left, taking X from point j and the value from point j + displace.
        /// </summary>
        public override void Draw(Graphics g)
        {
            bool drawSelection = IsSelected;
            // Grips are rebuilt on every draw while selected, so stale positions from a previous
            // layout are dropped.
            if (drawSelection)
                SelectionGrips = new List<Point>();

            calc_scale();

            GraphComponentContext context = ComponentContext;

            double scaleX = Scales.XScale;
            double scaleY = Scales.YScale;

            if ((DataPoints.Count == 0) || (scaleX == 0) || (scaleY == 0))
                return;

            Rectangle rect = context.DrawRect;
            // With displace positive the start is pulled left so j + displace stays a valid index:
            // 10 points and displace 2 give j = 7, reading values from point 9. With displace -2,
            // j = 9 and values come from point 7.
            int j = Math.Min(DataPoints.Count - 1, DataPoints.Count - 1 - displace);

            double rightX = context.RightX;
            // Steps left while the previous point is still past the right edge, so j ends on the
            // first point beyond that edge. For X values 0..9 and rightX 6.5, j stops at 7,
            // keeping the segment that crosses the edge.
            while ((j >= 1 && DataPoints[j - 1].X > rightX)) 
                j--;

            Point previous = Point.Empty;

            double x = 0;
            double y = 0;

            int n = j;
            bool draw_fast = this.Fast;

            if(n >= 0)
            {
                // In this method pen is a local GDI+ pen for series lines that hides the field
                // pen. draw_marker still uses the field, which is the marker outline pen.
                GdiGraphics gdiGraphics = null;
                Pen pen = null;

                GdiHandle gdiPen = null;
                GdiHandle gdiBrush = null;

                // These remember the colour, width and dash style of the pen last built or
                // selected, so a new pen is made only when one of them changes.
                Color prev_color = Color.Empty;
                int prev_width = int.MinValue;
                DashStyle prev_dash_style = DashStyle.Solid;

                try
                {
                    if (draw_fast)
                        gdiGraphics = new GdiGraphics(g);

                    // The number of series is taken from the value count of the starting point n,
                    // and each index is paired with the same index in InitialPlotsSettings.
                    for (int i = 0; i < DataPoints[n].Count; i++)
                    {
                        // Reset for each series, so selection grips are spaced per series.
                        // MaxValue makes the first eligible point always get a grip.
                        double prevScreenX = Double.MaxValue;

                        PlotDescription plot_description = InitialPlotsSettings[i];

                        DashStyle plot_dash_style = ConvertToDashStyle(plot_description.DashStyle);
                        Color plot_color = plot_description.LineColor;
                        int plot_width = plot_description.LineWidth;


                        j = n;
                        // A series is only drawn when both the start point and its displaced value
                        // index are above zero, so at least one earlier point exists to connect
                        // to.
                        if (j + displace > 0 && j > 0)
                        {
                            x = context.GetX(DataPoints[j].X);
                            // The starting value is not checked for NaN here; only later points
                            // stop the series on NaN.
                            y = context.GetY(DataPoints[j + displace][i].Value);
                            if (!draw_fast)
                            {
                                previous = new Point((int)x, (int)y);
                            }
                            else
                                gdiGraphics.MoveTo((int)x, (int)y);

                            if ((!draw_fast) && marker_style != MarkerStyles.None)
                                draw_marker(g, previous);

                            j--;


                            double propValue;

                            ColorValue cv;

                            PlotType plot_type = plot_description.PlotType;
                            // The x being tested is the one from the previous step, so the loop
                            // draws one point left of rect.Left, keeping the segment that crosses
                            // the left edge, and then stops. A NaN x does not end the loop.
                            while (j + displace >= 0 && (Double.IsNaN(x) || x >= rect.Left) && j >= 0)
                            {
                                x = context.GetX(DataPoints[j].X);
                                // Points whose screen X is NaN are skipped without drawing, and
                                // the next point still connects to the last one drawn.
                                if (!Double.IsNaN(x))
                                {
                                    cv = DataPoints[j + displace][i];
                                    propValue = cv.Value;
                                    // A NaN value ends this series at that point, so nothing
                                    // further left is drawn for it, unlike UpdateRangeY which
                                    // skips such values.
                                    if (Double.IsNaN(propValue))
                                    {
                                        break;
                                    }

                                    y = context.GetY(propValue);

                                    Point curr = new Point((int)x, (int)y);

                                    // Per-value overrides: a non-empty colour, a width of zero or
                                    // more, or an explicitly set dash style replaces the series
                                    // default from InitialPlotsSettings.
                                    Color color = (cv.Color != Color.Empty) ? cv.Color : plot_color;
                                    int width = (cv.Width >= 0) ? cv.Width : plot_width;

                                    DashStyle dash_style;

                                    if (cv.DashStyleSet)
                                        dash_style = ConvertToDashStyle(cv.DashStyle);
                                    else
                                        dash_style = plot_dash_style;


                                    if (!draw_fast)
                                    {
                                        // The cached pen is compared against the resolved colour,
                                        // width and dash style, so a new pen is built only when
                                        // one of them changes.
                                        if (pen == null || prev_color != color || prev_width != width || prev_dash_style != dash_style)
                                        {
                                            if (pen != null)
                                                pen.Dispose();
                                            pen = new Pen(color, (float)width);
                                            // Wider pens get a round start cap and a triangle end
                                            // cap; one-pixel pens keep the default caps.
                                            if (width > 1)
                                                pen.SetLineCap(LineCap.Round, LineCap.Triangle, DashCap.Flat);
                                            prev_color = color;
                                            prev_width = width;
                                            prev_dash_style = dash_style;
                                        }
                                        pen.DashStyle = dash_style;

                                        // Line series join the previous point to this one; any
                                        // other plot type draws a vertical stroke from the Y of
                                        // value 0 up to this point.
                                        if(plot_type == PlotType.Line)
                                            g.DrawLine(pen, previous, curr);
                                        else
                                            g.DrawLine(pen, (int)x, (int)context.GetY(0.0), (int)x, curr.Y);

                                        previous = curr;
                                    }
                                    else
                                    {
                                        // In Fast mode an existing GDI pen is reused from
                                        // pens_hash when one was made earlier with the same key,
                                        // so handles are shared across Draw calls.
                                        if (gdiPen == null || prev_color != color || prev_width != width || prev_dash_style != dash_style)
                                        {
                                            int _width = width;
                                            // The key sums the colour's ARGB with twice the dash
                                            // style and four times the width. For example width 2
                                            // and DashStyle.Dash (1) add 2 + 8 = 10 to the ARGB
                                            // value.
                                            int _hash = (color.ToArgb() + ((int)dash_style) * 2 + _width * 4).GetHashCode();
                                            object gdiObject = pens_hash[_hash];
                                            if (gdiObject == null)
                                            {
                                                // The GDI+ dash style is cast numerically to the GDI
                                                // pen style.
                                                gdiPen = GdiGraphics.CreatePen((GdiGraphics.PenStyles)dash_style, _width, color);
                                                pens_hash[_hash] = gdiPen;
                                            }
                                            else
                                                gdiPen = (GdiHandle)gdiObject;

                                            gdiGraphics.SelectObject(gdiPen);

                                            // A solid brush in the same colour is selected only
                                            // for widths above 1, and is cached by ARGB alone in
                                            // brushes_hash.
                                            if (_width > 1)
                                            {
                                                int _argb = color.ToArgb();
                                                object gdiBrushObject = brushes_hash[_argb];
                                                if (gdiBrushObject == null)
                                                {
                                                    gdiBrush = GdiGraphics.CreateSolidBrush(color);
                                                    brushes_hash[_argb] = gdiBrush;
                                                }
                                                else
                                                    gdiBrush = (GdiHandle)gdiBrushObject;

                                                gdiGraphics.SelectObject(gdiBrush);
                                            }
                                            prev_color = color;
                                            prev_width = width;
                                            prev_dash_style = dash_style;
                                        }


                                        // draw screen line
                                        if(plot_type == PlotType.Line)
                                            gdiGraphics.DrawLineTo((int)x, (int)y);
                                        else
                                            gdiGraphics.DrawRectangle((int)Math.Ceiling(x-(float)width/2), (int)context.GetY(0.0), (int)Math.Ceiling(x+(float)width/2), (int)y);
                                    }
                                    // Markers are drawn only outside Fast mode, at previous, which
                                    // at this point has just been set to the current point.
                                    if ((!draw_fast) && marker_style != MarkerStyles.None)
                                        draw_marker(g, previous);

                                    // Because the walk goes leftwards, x shrinks; a grip is added
                                    // once the point is at least 32 pixels left of the last grip.
                                    if (drawSelection && prevScreenX - x >= 32)
                                    {
                                        SelectionGrips.Add(new Point((int)x, (int)y));
                                        prevScreenX = x;
                                    }
                                }
                                j--;
                            }
                        }
                    }
                }
                finally
                {
                    // Only the per-draw GdiGraphics and GDI+ pen are released here; GDI handles
                    // stay cached in the hashtables for later draws.
                    if (draw_fast)
                        gdiGraphics.Dispose();
                    if (pen != null)
                        pen.Dispose();
                }
            }
        }

        /// <summary>
        /// Draws the selected marker shape centred on point, using the cached marker style, size
        /// and fill flag with the field pen and brush. Filling happens only when fill is Yes and
        /// the size is above 1, and the outline is drawn afterwards so it stays visible.
        /// </summary>
        void draw_marker(Graphics graphics, Point point)
        {
            switch (marker_style)
            {
                case MarkerStyles.Square:
                    if (marker_fill == YesNoEnum.Yes && marker_size > 1) graphics.FillRectangle(brush, (int)(point.X - marker_size / 2f), (int)(point.Y - marker_size / 2f), marker_size, marker_size);
                    graphics.DrawRectangle(pen, (int)(point.X - marker_size / 2f), (int)(point.Y - marker_size / 2f), marker_size, marker_size);
                    break;

                case MarkerStyles.Triangle:
                    Point[] p = new Point[3];
                    // The triangle's base sits half a height below the centre and its apex half a
                    // height above. For size 10 the height is sqrt(100 - 25) = 8.66, so the
                    // vertices are about 4 pixels below and above the centre.
                    p[0] = new Point((int)(point.X - marker_size / 2f), (int)(point.Y + Math.Sqrt(Math.Pow(marker_size, 2) - Math.Pow(marker_size / 2, 2)) / 2));
                    p[1] = new Point((int)(point.X + marker_size / 2f), (int)(point.Y + Math.Sqrt(Math.Pow(marker_size, 2) - Math.Pow(marker_size / 2, 2)) / 2));
                    p[2] = new Point((int)(point.X), (int)(point.Y - Math.Sqrt(Math.Pow(marker_size, 2) - Math.Pow(marker_size / 2, 2)) / 2));

                    if (marker_fill == YesNoEnum.Yes && marker_size > 1) graphics.FillPolygon(brush, p);

                    graphics.DrawLine(pen, p[0], p[1]);
                    graphics.DrawLine(pen, p[0], p[2]);
                    graphics.DrawLine(pen, p[2], p[1]);
                    break;

                case MarkerStyles.Rhomb:
                    Point[] p1 = new Point[4];
                    // Each rhomb vertex lies marker_size / sqrt(2) from the centre along an axis;
                    // size 10 gives about 7.07, cast to 7 pixels.
                    p1[0] = new Point((int)(point.X - marker_size / Math.Sqrt(2)), (int)(point.Y));
                    p1[1] = new Point((int)(point.X), (int)(point.Y - marker_size / Math.Sqrt(2)));
                    p1[2] = new Point((int)(point.X + marker_size / Math.Sqrt(2)), (int)(point.Y));
                    p1[3] = new Point((int)(point.X), (int)(point.Y + marker_size / Math.Sqrt(2)));

                    if (marker_fill == YesNoEnum.Yes && marker_size > 1) graphics.FillPolygon(brush, p1);
                    graphics.DrawLine(pen, p1[0], p1[1]);
                    graphics.DrawLine(pen, p1[1], p1[2]);
                    graphics.DrawLine(pen, p1[2], p1[3]);
                    graphics.DrawLine(pen, p1[3], p1[0]);
                    break;

                case MarkerStyles.Circle:
                    if (marker_fill == YesNoEnum.Yes && marker_size > 1) graphics.FillEllipse(brush, (int)(point.X - marker_size / 2f), (int)(point.Y - marker_size / 2f), marker_size, marker_size);
                    graphics.DrawArc(pen, (int)(point.X - marker_size / 2f),
                        (int)(point.Y - marker_size / 2f), marker_size, marker_size, 0.0f, 360.0f);
                    break;

                case MarkerStyles.Cross:
                    // The cross is the two diagonals of the marker_size square centred on the
                    // point.
                    graphics.DrawLine(pen, new Point((int)(point.X - marker_size / 2f), (int)(point.Y - marker_size / 2f)), new Point((int)(point.X + marker_size / 2f), (int)(point.Y + marker_size / 2f)));
                    graphics.DrawLine(pen, new Point((int)(point.X - marker_size / 2f), (int)(point.Y + marker_size / 2f)), new Point((int)(point.X + marker_size / 2f), (int)(point.Y - marker_size / 2f)));
                    break;
            }
        }

        /// <summary>
        /// Scales become pixels per data unit. A 400 pixel wide rectangle over an X range of 100
        /// gives XScale 4. An empty or inverted range gives 0, which makes Draw return early.
        /// </summary>
        private void calc_scale()
        {
            GraphComponentContext context = ComponentContext;
            if (context != null)
            {
                if ((context.MaxX - context.MinX) > 0)
                    Scales.XScale = context.DrawRect.Width / (context.MaxX - context.MinX);
                else
                    Scales.XScale = 0;

                if ((context.MaxY - context.MinY) > 0)
                    Scales.YScale = context.DrawRect.Height / (context.MaxY - context.MinY);
                else
                    Scales.YScale = 0;
            }
        }

        /// <summary>
        /// Takes the first point's X as the minimum and the last point's X as the maximum, so it
        /// relies on points being in ascending X order. It only ever widens the shared context
        /// range, never narrows it.
        /// </summary>
        public override void UpdateRangeX()
        {
            if (DataPoints.Count > 0)
            {
                max_x = DataPoints[DataPoints.Count - 1].X;
                min_x = DataPoints[0].X;

                GraphComponentContext context = ComponentContext;
                if (ComponentContext != null)
                {
                    if (max_x > context.MaxX) context.MaxX = max_x;
                    if (min_x < context.MinX) context.MinX = min_x;
                }
            }
        }

        /// <summary>
        /// Chooses the Y range by scale type: user bounds, the parent's current range, the extremes
        /// of all data, or the values in view. Shared starts from the context range and widens it;
        /// any other type starts from opposite extremes so only values in view count.
        /// </summary>
        public override void UpdateRangeY()
        {
            GraphComponentContext context = ComponentContext;
            if (context != null)
            {
                if (scale_type == ScaleTypes.UserDefined)
                {
                    max_y = max_y_scale;
                    min_y = min_y_scale;
                }
                else if (scale_type == ScaleTypes.Parent)
                {
                    max_y = context.MaxY;
                    min_y = context.MinY;
                }
                else if (scale_type == ScaleTypes.EntireData)
                {
                    DataPoints.GetGlobalExtremums(out max_y, out min_y);
                }
                else
                {
                    if (scale_type == ScaleTypes.Shared)
                    {
                        max_y = context.MaxY;
                        min_y = context.MinY;
                    }
                    else
                    {
                        max_y = Double.MinValue;
                        min_y = Double.MaxValue;
                    }
                    // Same start as Draw, but this loop stops on the first point at or left of
                    // rightX, so the point past the right edge is not included.
                    int i = Math.Min(DataPoints.Count - 1, DataPoints.Count - 1 - displace);

                    double rightX = context.RightX;
                    while ((i >= 0 && DataPoints[i].X > rightX))
                        i--;


                    double propValue,
                        screenX = Double.MaxValue;
                    // Walks left until a point's screen X falls below 0. Unlike Draw, this uses 0
                    // rather than rect.Left, and NaN screen positions are skipped.
                    while (i + displace >= 0 && (Double.IsNaN(screenX) || screenX > 0) && i >= 0)
                    {
                        screenX = context.GetX(DataPoints[i].X);
                        if (Double.IsNaN(screenX))
                        {
                            i--;
                            continue;
                        }
                        
                        if(screenX < 0)
                            break;

                        ColorValueCollection cvc = DataPoints[i + displace];
                        for (int j = 0; j < cvc.Count; j++)
                        {
                            propValue = cvc[j].Value;
                            // NaN values are left out of the range here, whereas Draw stops the
                            // series at them.
                            if (Double.IsNaN(propValue))
                                continue;

                            if (propValue > max_y) max_y = propValue;
                            if (propValue < min_y) min_y = propValue;
                        }
                        i--;
                    }
                }
                // Other types only widen the context range, while Shared and EntireData overwrite
                // it. Under Screen with nothing in view, max_y stays Double.MinValue and min_y
                // Double.MaxValue, neither comparison passes, and the context is left as it was.
                if (max_y > context.MaxY || scale_type == ScaleTypes.Shared || scale_type == ScaleTypes.EntireData) context.MaxY = max_y;
                if (min_y < context.MinY || scale_type == ScaleTypes.Shared || scale_type == ScaleTypes.EntireData) context.MinY = min_y;
            }
        }

        #region OverRidden Methods - AdjustLayout
        /// <summary>
        /// Stores the new draw rectangle in the context so calc_scale and Draw use it. It also
        /// turns the 0–100 transparency percent into a fraction, for example 25 into 0.25, and
        /// applies the antialiasing choice.
        /// </summary>
        public override void AdjustLayout(ref Rectangle drawRect)
        {
            GraphComponentContext context = ComponentContext;
            if (context != null)
                context.DrawRect = drawRect;

            Transparency = graph_transparency / 100.0f;
            if (use_antialiasing == YesNoEnum.Yes)
                SmoothingMode = SmoothingMode.AntiAlias;
            else
                SmoothingMode = SmoothingMode.None;
        }
        #endregion

        #region public properties
        public float GraphTransparency
        {
            get
            {
                return (float)configurable_properties["Transparency Percent"];
            }
            set
            {
                // Out-of-range values are not rejected; the current Transparency value is stored
                // instead.
                if (value >= 0.0f && value <= 100.0f)
                    configurable_properties["Transparency Percent"] = value;
                else
                    configurable_properties["Transparency Percent"] = Transparency;
            }
        }
        /// <summary>
        /// Accepts only percentages from 0 through 100 inclusive.
        /// </summary>
        private void OnTransparencyPercentValidate(object sender, PropertySpecValidateEventArgs e)
        {
            if ((float)e.NewValue >= 0.0f && (float)e.NewValue <= 100.0f)
            {
                e.Correct = true;
            }
            else
            {
                e.Correct = false;
            }
        }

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

        public ScaleTypes ScaleType
        {
            get
            {
                return (ScaleTypes)configurable_properties["Scale Type"];
            }
            set
            {
                configurable_properties["Scale Type"] = value;
            }
        }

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
        /// Max Y is accepted only when it is strictly above the current Min Y, so the bounds cannot
        /// become equal or inverted through the editor.
        /// </summary>
        private void OnMaxYScaleValidate(object sender, PropertySpecValidateEventArgs e)
        {
            e.Correct = (((double)e.NewValue) > MinYScale);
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
            // Min Y is accepted only when strictly below the current Max Y.
            e.Correct = (((double)e.NewValue) < MaxYScale);
        }

        /// <summary>
        /// The getter returns the cached field rather than the table entry, so setting it updates
        /// both to keep Draw and UpdateRangeY consistent.
        /// </summary>
        public int LineDisplace
        {
            get { return displace; }
            set
            {
                displace = value;
                configurable_properties["Displace"] = value;
            }
        }

        public MarkerStyles MarkerStyle
        {
            get { return (MarkerStyles)configurable_properties["Style"]; }
            set { configurable_properties["Style"] = value; }
        }

        public Color MarkerLineColor
        {
            get { return (Color)configurable_properties["Line Color"]; }
            set { configurable_properties["Line Color"] = value; }
        }

        public Color MarkerFillColor
        {
            get { return (Color)configurable_properties["Fill Color"]; }
            set { configurable_properties["Fill Color"] = value; }
        }

        public YesNoEnum MarkerFill
        {
            get { return (YesNoEnum)configurable_properties["Fill"]; }
            set { configurable_properties["Fill"] = value; }
        }

        public int MarkerSize
        {
            get { return (int)configurable_properties["Marker Size"]; }
            set { configurable_properties["Marker Size"] = value; }
        }
        private void OnMarkerSizeValidate(object sender, PropertySpecValidateEventArgs e)
        {
            if (((int)e.NewValue) >= 1)
                e.Correct = true;
            else
                e.Correct = false;
        }
        #endregion

        /// <summary>
        /// Re-derives which properties are shown, picks the Y-scale context and drops cached GDI
        /// handles. It runs at the end of every cache refresh and whenever IsParentGraphComponent
        /// changes.
        /// </summary>
        void update_properties_state()
        {
            if (_suppress_update_properties_state)
                return;

            _suppress_update_properties_state = true;
            // When the previous scale type was not UserDefined and a Y range exists, the range now
            // in use is copied into Max Y and Min Y. Switching to UserDefined then starts from
            // what was on screen.
            if (_previous_scale_type != ScaleTypes.UserDefined && !Double.IsNaN(max_y))
            {
                MaxYScale = max_y;
                MinYScale = min_y;
            }

            _previous_scale_type = ScaleType;
            _suppress_update_properties_state = false;

            configurable_properties.Properties["Max Y"].IsBrowsable =
                configurable_properties.Properties["Min Y"].IsBrowsable =
                ScaleType == ScaleTypes.UserDefined;

            // Antialiasing and markers only apply to the GDI+ path, so their settings are hidden
            // in Fast mode. Fill colour is shown only when markers are visible and fill is Yes.
            configurable_properties.Properties["Use Antialiasing"].IsBrowsable = !Fast;
            configurable_properties.Properties["Style"].IsBrowsable = !Fast;
            bool is_markers_visible = MarkerStyle != MarkerStyles.None && !Fast;
            configurable_properties.Properties["Line Color"].IsBrowsable =
                configurable_properties.Properties["Marker Size"].IsBrowsable =
                configurable_properties.Properties["Fill"].IsBrowsable =
                is_markers_visible;
            configurable_properties.Properties["Fill Color"].IsBrowsable = is_markers_visible && MarkerFill == YesNoEnum.Yes;

            // Parent, Shared and parent components use the context as is. Any other scale type
            // gets a fresh UserDefinedYScaleGraphComponentContextDecorator wrapping
            // ComponentContext, and the old one is cleared first.
            if (ScaleType == ScaleTypes.Parent || ScaleType == ScaleTypes.Shared || IsParentGraphComponent)
                this.UserDefinedContext = null;
            else
            {
                UserDefinedContext = null;
                UserDefinedContext = new UserDefinedYScaleGraphComponentContextDecorator(ComponentContext);
            }

            // Cached GDI pens and brushes are disposed and replaced on every property refresh, so
            // the next Fast draw builds them again from current settings.
            foreach (GdiHandle pen in pens_hash.Values)
                pen.Dispose();
            pens_hash.Clear();
            pens_hash = new Hashtable();

            foreach (GdiHandle brush in brushes_hash.Values)
                brush.Dispose();
            brushes_hash.Clear();
            brushes_hash = new Hashtable();
        }
        public override bool Fast
        {
            get
            {
                return base.Fast;
            }
            // Only a real change refreshes the cache, because Fast decides which properties are
            // browsable and which drawing path runs.
            set
            {
                if (value != Fast)
                {
                    base.Fast = value;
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
                if (base.IsParentGraphComponent != value)
                {
                    base.IsParentGraphComponent = value;
                    update_properties_state();
                }
            }
        }
        /// <summary>
        /// Copies every property into the fields that drawing reads. It rebuilds the marker pen and
        /// brush from the marker colours, then refreshes property state. This is the handler body
        /// for SetValue, so any edit in the property table flows through here.
        /// </summary>
        void update_cached_properties()
        {
            displace = (int)configurable_properties["Displace"];
            graph_transparency = GraphTransparency;
            use_antialiasing = UseAntialiasing;
            marker_size = MarkerSize;
            marker_line_color = MarkerLineColor;
            marker_fill_color = MarkerFillColor;
            marker_style = MarkerStyle;
            marker_fill = MarkerFill;
            displace = LineDisplace;
            pen = new Pen(new SolidBrush(marker_line_color), 1.0f);
            brush = new SolidBrush(marker_fill_color);
            scale_type = ScaleType;
            max_y_scale = MaxYScale;
            min_y_scale = MinYScale;
            update_properties_state();
        }

        /// <summary>
        /// Maps the component's dash enum to GDI+ DashStyle; Solid and any unrecognised value both
        /// give a solid line.
        /// </summary>
        DashStyle ConvertToDashStyle(DashStyles dashStyle)
        {
            switch (dashStyle)
            {
                case DashStyles.Dash:
                    return DashStyle.Dash;
                case DashStyles.DashDot:
                    return DashStyle.DashDot;
                case DashStyles.DashDotDot:
                    return DashStyle.DashDotDot;
                case DashStyles.Dot:
                    return DashStyle.Dot;
                case DashStyles.Solid:
                default:
                    return DashStyle.Solid;
            }
        }

        /// <summary>
        /// Cached copies of the property table, valid only after update_cached_properties has run.
        /// Draw, draw_marker and UpdateRangeY read these instead of the table.
        /// </summary>
        Color marker_line_color;
        Color marker_fill_color;
        MarkerStyles marker_style;
        int marker_size;
        
        YesNoEnum marker_fill;
        int displace;
        ScaleTypes scale_type;
        double max_y_scale;
        double min_y_scale;
        float graph_transparency;
        YesNoEnum use_antialiasing;

        /// <summary>
        /// Marker outline pen and fill brush, replaced on each cache refresh and used only by
        /// draw_marker.
        /// </summary>
        Pen pen;
        Brush brush;

        /// <summary>
        /// One entry per X position, each holding one ColorValue per series. Draw and UpdateRangeY
        /// index values with j + displace but X with j.
        /// </summary>
        public ColorValueCollectionCollection DataPoints;
        /// <summary>
        /// Holds pixels-per-unit for both axes, written by calc_scale at the start of each Draw.
        /// </summary>
        protected Scale Scales;

        void configurable_properties_SetValue(object sender, PropertySpecEventArgs e)
        {
            update_cached_properties();
        }

        #region ICustomSerializable Members
        /// <summary>
        /// Marks the colours as initialised so OnContextChanged will not replace loaded colours
        /// with red or attach the handler twice. Properties are created and loaded before the cache
        /// refresh, and SetValue is attached last, so loading does not trigger refreshes part-way
        /// through.
        /// </summary>
        public MultiLineMultiColorGraph(Serializer serializer)
        {
            _default_colors_are_initialized = true;
            create_properties();
            Serialize(serializer);
            update_cached_properties();
            configurable_properties.SetValue += new melretix.Windows.Forms.PropertySpecEventHandler(configurable_properties_SetValue);
        }

        public virtual void Serialize(Serializer serializer)
        {
            serializer.StartElement("MultiLineMultiColorGraph");

            // Each property is assigned the value DataElement returns, and the Loading check below
            // shows this same method runs for loading as well as saving.
            GraphTransparency = serializer.DataElement("GraphTransparency", GraphTransparency);
            UseAntialiasing = serializer.DataElement("UseAntialiasing", UseAntialiasing);
            ScaleType = (ScaleTypes)serializer.DataElement("ScaleType", (Enum)ScaleType, typeof(ScaleTypes));
            MaxYScale = serializer.DataElement("MaxYScale", MaxYScale);
            MinYScale = serializer.DataElement("MinYScale", MinYScale);
            LineDisplace = serializer.DataElement("LineDisplace", LineDisplace);
            MarkerStyle = (MarkerStyles)serializer.DataElement("MarkerStyle", (Enum)MarkerStyle, MarkerStyle.GetType());
            MarkerLineColor = serializer.DataElement("MarkerLineColor", MarkerLineColor);
            MarkerFillColor = serializer.DataElement("MarkerFillColor", MarkerFillColor);
            MarkerFill = serializer.DataElement("MarkerFill", MarkerFill);
            MarkerSize = serializer.DataElement("MarkerSize", MarkerSize);

            serializer.EndElement();

            // Seeding the previous type with the loaded one means that when the loaded type is
            // UserDefined, the first update_properties_state keeps the loaded Max Y and Min Y
            // instead of copying over them.
            if (serializer.Loading)
                _previous_scale_type = ScaleType; // to hold track scale type changes
        }

        #endregion

        public PropertyTable Properties
        {
            get { return configurable_properties; }
        }

        /// <summary>
        /// Y ranges are reset for every scale type except Parent, which takes its range from the
        /// parent's context.
        /// </summary>
        public override bool NeedToResetYRanges
        {
            get { return scale_type != ScaleTypes.Parent; }
        }
    }

}
