/*
 * Draws one data series as a polyline with optional point markers on a shared chart context, and
 * keeps its settings in a string-keyed property table. Typed properties read and write that table,
 * and its SetValue event, once subscribed, rebuilds the cached pens, brush and scale fields that
 * Draw and UpdateRangeY use, then refreshes which entries are visible or read-only. The owner
 * calls UpdateRangeX and UpdateRangeY to widen the context range, AdjustLayout to pass in the
 * drawing rectangle, and Draw to paint from the newest visible point leftwards, through GDI+ or,
 * when Fast is set, through a cached GDI pen. DataPoints is treated as sorted by ascending X.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using melretix.Serialization;
using melretix.Windows.Forms;

namespace melretix.Drawing.Charts.Components
{

  [CustomSerializable("{6484EFF7-4927-4e94-A987-681D8B3CD42C}")]
  public class LineGraph : GraphComponentDecorator, IConfigurableProperties, ICustomSerializable,
      IScale
  {
    #region Variables & Propirties
    /// <summary>
    /// The rectangle goes to the context only when there is data. The 0–100 percent setting becomes
    /// a 0–1 fraction, so 25 becomes 0.25, and the smoothing mode follows the antialiasing switch.
    /// </summary>
    public override void AdjustLayout(ref Rectangle drawRect)
    {
      if (DataPoints != null && DataPoints.Count > 0)
      {
        var context = base.ComponentContext;
        if (context != null)
          context.DrawRect = drawRect;
      }
      Transparency = this.GraphTransparency/100f;
      if (UseAntialiasing == YesNoEnum.Yes)
        base.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
      else
        base.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
    }

    public float GraphTransparency
    {
      get { return (float) configurable_properties["Transparency Percent"]; }
      // A value outside 0–100 is not stored; the base Transparency value is written in its place.
      set { if (value >= 0 && value <= 100) configurable_properties["Transparency Percent"] = value; else configurable_properties["Transparency Percent"] = Transparency; }
    }

    /// <summary>
    /// The property editor accepts a new percent only from 0 to 100 inclusive. NewValue must hold a
    /// boxed float, or the cast throws.
    /// </summary>
    private void OnTransparencyPercentValidate(object sender, PropertySpecValidateEventArgs e)
    {
      var percent = (float)e.NewValue;
      if (percent >= 0 && percent <= 100)
        e.Correct = true;
      else
        e.Correct = false;
    }

    public YesNoEnum UseAntialiasing
    {
      get { return (YesNoEnum) configurable_properties["Use Antialiasing"]; }
      set { configurable_properties["Use Antialiasing"] = value; }
    }

    #region IScale Members

    public ScaleTypes ScaleType
    {
      get { return (ScaleTypes) configurable_properties["Scale Type"]; }
      set { configurable_properties["Scale Type"] = value; }
    }

    public double MaxYScale
    {
      get { return (double)configurable_properties["Max Y"]; }
      set { configurable_properties["Max Y"] = value; }
    }

    /// <summary>
    /// Max Y must be strictly greater than the current Min Y, so equal bounds are rejected;
    /// OnMinYScaleValidate applies the mirror rule.
    /// </summary>
    private void OnMaxYScaleValidate(object sender, PropertySpecValidateEventArgs e)
    {
      e.Correct = ((double)e.NewValue > MinYScale);
    }

    public double MinYScale
    {
      get { return (double)configurable_properties["Min Y"]; }
      set { configurable_properties["Min Y"] = value; }
    }

    private void OnMinYScaleValidate(object sender, PropertySpecValidateEventArgs e)
    {
      e.Correct = ((double)e.NewValue < MaxYScale);
    }
    #endregion

    public int LineWidth
    {
      get { return (int) configurable_properties["Line Width"]; }
      set { configurable_properties["Line Width"] = value; }
    }

    /// <summary>
    /// Widths below 1 are refused; update_cached_properties builds the line pen from this width.
    /// </summary>
    private void OnLineWidthValidate(object sender, PropertySpecValidateEventArgs e)
    {
      var value = (int) e.NewValue;
      if (value >= 1)
        e.Correct = true;
      else
        e.Correct = false;
    }

    public Color LineColor
    {
      get { return (Color) configurable_properties["Color"]; }
      set { configurable_properties["Color"] = value; }
    }

    /// <summary>
    /// The getter reads the displace field rather than the table, while the setter writes both, so
    /// the two stay equal after every set.
    /// </summary>
    public int LineDisplace
    {
      get { return displace; }
      set { displace = value; configurable_properties["Displace"] = value; }
    }

    public DashStyles DashStyle
    {
      get { return (DashStyles) configurable_properties["Dash Style"]; }
      set { configurable_properties["Dash Style"] = value; }
    }

    public MarkerStyles MarkerStyle
    {
      get { return (MarkerStyles) configurable_properties["Style"]; }
      set { configurable_properties["Style"] = value; }
    }

    public Color MarkerLineColor
    {
      get { return (Color) configurable_properties["Line Color"]; }
      set { configurable_properties["Line Color"] = value; }
    }

    public Color MarkerFillColor
    {
      get { return (Color) configurable_properties["Fill Color"]; }
      set { configurable_properties["Fill Color"] = value; }
    }

    public YesNoEnum MarkerFill
    {
      get { return (YesNoEnum) configurable_properties["Fill"]; }
      set { configurable_properties["Fill"] = value; }
    }

    public int MarkerSize
    {
      get { return (int) configurable_properties["Marker Size"]; }
      set { configurable_properties["Marker Size"] = value; }
    }

    private void OnMarkerSizeValidate(object sender, PropertySpecValidateEventArgs e)
    {
      var value = (int) e.NewValue;
      if (value >= 1)
        e.Correct = true;
      else
        e.Correct = false;
    }
    #endregion

    /// <summary>
    /// Becomes true once default colours have been applied for the first context. The serializer
    /// constructor sets it up front so that loaded colours are not replaced.
    /// </summary>
    bool _default_colors_are_initialized;
    #region Serialyzable
    /// <summary>
    /// Every spec must exist before the typed setters below run, since they index the table by
    /// these names; the third argument names each entry's group. After the specs come the defaults
    /// and the validators, and the user Y bounds stay hidden until the scale type is UserDefined.
    /// </summary>
    private void create_properties()
    {
      configurable_properties.Properties.Add(new PropertySpec("Transparency Percent", typeof(float), "Layer"));
      configurable_properties.Properties.Add(new PropertySpec("Use Antialiasing", typeof(YesNoEnum), "Layer"));

      configurable_properties.Properties.Add(new PropertySpec("Scale Type", typeof(ScaleTypes), "Scaling"));
      configurable_properties.Properties.Add(new PropertySpec("Max Y", typeof(double), "Scaling"));
      configurable_properties.Properties.Add(new PropertySpec("Min Y", typeof(double), "Scaling"));

      configurable_properties.Properties.Add(new PropertySpec("Color", typeof(Color), "Line"));
      configurable_properties.Properties.Add(new PropertySpec("Line Width", typeof(int), "Line"));
      configurable_properties.Properties.Add(new PropertySpec("Dash Style", typeof(DashStyles), "Line"));
      configurable_properties.Properties.Add(new PropertySpec("Displace", typeof(int), "Line"));

      configurable_properties.Properties.Add(new PropertySpec("Style", typeof(MarkerStyles), "Marker"));
      configurable_properties.Properties.Add(new PropertySpec("Line Color", typeof(Color), "Marker"));
      configurable_properties.Properties.Add(new PropertySpec("Fill Color", typeof(Color), "Marker"));
      configurable_properties.Properties.Add(new PropertySpec("Fill", typeof(YesNoEnum), "Marker"));
      configurable_properties.Properties.Add(new PropertySpec("Marker Size", typeof(int), "Marker"));

      GraphTransparency = 0.0f;
      UseAntialiasing = YesNoEnum.Yes;

      ScaleType = ScaleTypes.Screen;
      // Both bounds start at 0; update_properties_state later copies the computed range into them
      // while the scale is not user defined.
      MaxYScale = MinYScale = 0;

      LineWidth = 1;
      DashStyle = DashStyles.Solid;
      LineDisplace = 0;
      MarkerStyle = MarkerStyles.None;
      MarkerFill = YesNoEnum.No;
      MarkerSize = 1;

      initialize_colors();

      configurable_properties.Properties["Marker Size"].Validate += new PropertySpecValidateEventHandler(OnMarkerSizeValidate);
      configurable_properties.Properties["Line Width"].Validate += new PropertySpecValidateEventHandler(OnLineWidthValidate);
      configurable_properties.Properties["Transparency Percent"].Validate += new PropertySpecValidateEventHandler(OnTransparencyPercentValidate);
      configurable_properties.Properties["Max Y"].Validate += new PropertySpecValidateEventHandler(OnMaxYScaleValidate);
      configurable_properties.Properties["Min Y"].Validate += new PropertySpecValidateEventHandler(OnMinYScaleValidate);

      configurable_properties.Properties["Max Y"].IsBrowsable = false;
      configurable_properties.Properties["Min Y"].IsBrowsable = false;
    }

    void initialize_colors()
    {
      var fill_color = Color.Red;
      LineColor = fill_color;

      MarkerLineColor = fill_color;
      MarkerFillColor = fill_color;
    }

    /// <summary>
    /// On the first non-null context, the default colours are applied again and only then is
    /// SetValue subscribed, so later edits rebuild the cache. Every call rebuilds the cache for the
    /// current context.
    /// </summary>
    protected override void OnContextChanged()
    {
      if (!_default_colors_are_initialized && ComponentContext != null)
      {
        initialize_colors();
        _default_colors_are_initialized = true;
        this.configurable_properties.SetValue += configurable_properties_SetValue;
      }
      update_cached_properties();
    }

    void internal_construct()
    {
      create_properties();
    }

    public LineGraph()
    {
      internal_construct();
    }

    public LineGraph(GraphComponent aggComponent): base(aggComponent)
    {
      internal_construct();
    }

    /// <summary>
    /// Frees the cached GDI pen when the object is finalized.
    /// </summary>
    ~LineGraph()
    {
      delete_gdi_objects();
    }
    /// <summary>
    /// When set, gdi_line_pen is out of date, and the next fast Draw rebuilds it from line_pen.
    /// _previous_scale_type starts at Shared, so the first state update copies any computed Y range
    /// into the user bounds.
    /// </summary>
    bool _recache_gdi_objects = true;
    GdiHandle gdi_line_pen;
    ScaleTypes _previous_scale_type = ScaleTypes.Shared;
    /// <summary>
    /// Builds a GDI pen from the current GDI+ line_pen; nothing is created when gdi is null.
    /// </summary>
    void cache_gdi_objects(GdiGraphics gdi)
    {
      if (gdi != null)
      {
        gdi_line_pen = GdiGraphics.CreatePen(line_pen);
      }
    }
    void delete_gdi_objects()
    {
      if (gdi_line_pen != null)
      {
        gdi_line_pen.Dispose();
        gdi_line_pen = null;
      }
    }

    /// <summary>
    /// Guards against re-entry while MaxYScale and MinYScale are written, since property writes may
    /// lead back here through update_cached_properties.
    /// </summary>
    bool _suppress_update_properties_state;
    void update_properties_state()
    {
      if (_suppress_update_properties_state)
        return;
      _suppress_update_properties_state = true;
      // This copy runs only while the previous scale type was not UserDefined and a Y range has
      // been computed. It loads the shown range into the user bounds, so switching to UserDefined
      // starts from the range on screen.
      if (_previous_scale_type != ScaleTypes.UserDefined && !Double.IsNaN(max_y))
      {
        MaxYScale = max_y;
        MinYScale = min_y;
      }
      _previous_scale_type = ScaleType;
      _suppress_update_properties_state = false;

      // Scale
      configurable_properties.Properties["Max Y"].IsBrowsable = ScaleType == ScaleTypes.UserDefined;
      configurable_properties.Properties["Min Y"].IsBrowsable = ScaleType == ScaleTypes.UserDefined;

      // Line width can be edited in normal mode, but in fast mode only for solid lines.
      configurable_properties.Properties["Line Width"].IsBrowsable = (DashStyle == DashStyles.Solid || !Fast);
      configurable_properties.Properties["Use Antialiasing"].IsBrowsable = !Fast;
      configurable_properties.Properties["Style"].IsBrowsable = !Fast;
      // Marker settings appear only when a marker style is chosen and GDI+ drawing is used. Fill
      // and Fill Color stay read-only for size-1 markers, which draw_marker never fills.
      var marker_browsable = ((MarkerStyle != MarkerStyles.None) && !Fast);
      configurable_properties.Properties["Line Color"].IsBrowsable = marker_browsable;
      configurable_properties.Properties["Marker Size"].IsBrowsable = marker_browsable;
      configurable_properties.Properties["Fill"].IsBrowsable = marker_browsable;
      configurable_properties.Properties["Fill"].IsReadOnly = !marker_browsable || !(MarkerSize > 1);
      configurable_properties.Properties["Fill Color"].IsBrowsable = (marker_browsable && (MarkerFill == YesNoEnum.Yes));
      configurable_properties.Properties["Fill Color"].IsReadOnly = !marker_browsable || MarkerFill != YesNoEnum.Yes || !(MarkerSize > 1);

      // Y range
      if (ScaleType == ScaleTypes.Parent || ScaleType == ScaleTypes.Shared || IsParentGraphComponent)
      {
        // Parent and Shared scales, and a component acting as parent, use the shared context, so
        // no private Y-scale context is kept.
        UserDefinedContext = null;
      }
      else
      {
        // The old decorator is cleared before a new one is made around the current context, giving
        // this series its own Y range.
        UserDefinedContext = null;
        UserDefinedContext = new UserDefinedYScaleGraphComponentContextDecorator(ComponentContext);
      }
    }

    /// <summary>
    /// A real change between GDI+ and fast GDI drawing marks the GDI pen stale and rebuilds the
    /// cached state; setting the current value does nothing.
    /// </summary>
    override public bool Fast
    {
      get { return base.Fast; }
      set
      {
        if (value != Fast)
        {
          base.Fast = value;
          _recache_gdi_objects = true;
          update_cached_properties();
        }
      }
    }

    /// <summary>
    /// A change of parent role runs update_properties_state again, which picks the Y-range context.
    /// </summary>
    public override bool IsParentGraphComponent
    {
      get { return base.IsParentGraphComponent; }
      set
      {
        if (base.IsParentGraphComponent != value)
        {
          base.IsParentGraphComponent = value;
          update_properties_state();
        }
      }
    }

    #region IScale Members

    /// <summary>
    /// Parent copies the context range in UpdateRangeY; every other scale type computes its own.
    /// </summary>
    public override bool NeedToResetYRanges
    {
      get { return scale_type != ScaleTypes.Parent; }
    }

    #endregion

    /// <summary>
    /// Copies of property values taken by update_cached_properties; Draw, draw_marker and
    /// UpdateRangeY read these and not the table.
    /// </summary>
    bool fast;
    Pen line_pen;
    int marker_size;
    Color marker_line_color, marker_fill_color;
    MarkerStyles marker_style;
    YesNoEnum marker_fill;
    int displace;
    ScaleTypes scale_type;
    double max_y_scale;
    double min_y_scale;
    Pen pen;
    Brush brush;
    public Collections.DataPointCollection DataPoints;
    protected Scale Scales;
    PropertyTable configurable_properties = new PropertyTable();
    /// <summary>
    /// Copies current property values into the fields above and builds the line pen with its dash
    /// pattern. Widths above 1 get a round start cap and a triangle end cap. Then the grid state is
    /// refreshed and the GDI pen is marked stale.
    /// </summary>
    private void update_cached_properties()
    {
      fast = Fast;
      line_pen = new Pen(LineColor, (float)LineWidth);
      switch (DashStyle)
      {
        case DashStyles.Dash: line_pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash; break;
        case DashStyles.DashDot: line_pen.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot; break;
        case DashStyles.DashDotDot: line_pen.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot; break;
        case DashStyles.Dot: line_pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot; break;
        default: line_pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid; break;
      }
      if (LineWidth > 1) line_pen.SetLineCap(System.Drawing.Drawing2D.LineCap.Round, System.Drawing.Drawing2D.LineCap.Triangle, System.Drawing.Drawing2D.DashCap.Flat);

      marker_size = MarkerSize;
      marker_line_color = MarkerLineColor;
      marker_fill_color = MarkerFillColor;
      marker_style = MarkerStyle;
      marker_fill = MarkerFill;

      // Read straight from the table, not through LineDisplace, whose getter returns this same
      // field.
      displace = (int)configurable_properties["Displace"];

      pen = new Pen(marker_line_color, 1f);
      brush = new SolidBrush(marker_fill_color);

      scale_type = ScaleType;
      max_y_scale = MaxYScale;
      min_y_scale = MinYScale;

      update_properties_state();
      _recache_gdi_objects = true;
    }

    private void configurable_properties_SetValue(object sender, PropertySpecEventArgs e)
    {
      update_cached_properties();
    }

    /// <summary>
    /// Colours are marked as initialised before loading, so OnContextChanged keeps the loaded ones.
    /// SetValue is subscribed only after loading and caching, so the writes inside Serialize do not
    /// each rebuild the cache.
    /// </summary>
    public LineGraph(Serializer serializer)
    {
      this._default_colors_are_initialized = true;
      create_properties();
      Serialize(serializer);
      update_cached_properties();
      this.configurable_properties.SetValue += new PropertySpecEventHandler(configurable_properties_SetValue);
    }

    virtual public void Serialize(Serializer serializer)
    {
      serializer.StartElement("LineGraph");
      GraphTransparency = serializer.DataElement("GraphTransparency", this.GraphTransparency);
      UseAntialiasing = serializer.DataElement("UseAntialiasing", UseAntialiasing);

      // Enum values use the overload that takes a type and returns an object, hence the casts.
      ScaleType = (ScaleTypes)serializer.DataElement("ScaleType", ScaleType, typeof(ScaleTypes));
      MaxYScale = serializer.DataElement("MaxYScale", MaxYScale);
      MinYScale = serializer.DataElement("MinYScale", MinYScale);

      LineColor = serializer.DataElement("LineColor", LineColor);
      LineWidth = serializer.DataElement("LineWidth", LineWidth);
      LineDisplace = serializer.DataElement("LineDisplace", LineDisplace);
      DashStyle = (DashStyles)serializer.DataElement("DashStyle", DashStyle, DashStyle.GetType());

      MarkerStyle = (MarkerStyles)serializer.DataElement("MarkerStyle", MarkerStyle, MarkerStyle.GetType());
      MarkerLineColor = serializer.DataElement("MarkerLineColor", MarkerLineColor);
      MarkerFillColor = serializer.DataElement("MarkerFillColor", MarkerFillColor);
      MarkerFill = serializer.DataElement("MarkerFill", MarkerFill);
      MarkerSize = serializer.DataElement("MarkerSize", MarkerSize);
      serializer.EndElement();

      // With the loaded type as the previous type, a loaded UserDefined scale keeps its stored
      // bounds, because update_properties_state skips the copy.
      if (serializer.Loading)
        _previous_scale_type = ScaleType;
    }

    public melretix.Windows.Forms.PropertyTable Properties
    {
      get { return configurable_properties; }
    }
    #endregion

    /// <summary>
    /// X comes from point j and Y from point j + displace. With 10 points and a displace of 2,
    /// drawing starts at j = 7 with Y from index 9; with a displace of -2 it starts at j = 9 with Y
    /// from index 7.
    /// </summary>
    public override void Draw(Graphics g)
    {
      // selection
      bool is_selected = IsSelected;
      if (is_selected)
      {
        // Grips are rebuilt from scratch on each draw while the component is selected.
        SelectionGrips = new System.Collections.Generic.List<Point>();
      }

      #region Variables

      calc_scale();
      GraphComponentContext context = ComponentContext;
      double x_scale = Scales.XScale;
      double y_scale = Scales.YScale;

      // Nothing is drawn without points or with a zero scale, which calc_scale sets for an empty
      // or inverted range.
      if (DataPoints.Count == 0 || x_scale == 0 || y_scale == 0)
        return;

      Rectangle rect = context.DrawRect;
      #endregion Variables

      #region Reducing unseen points
      // Z order cutting
      int j = Math.Min(DataPoints.Count - 1, DataPoints.Count - 1 - displace);
      double mx = context.RightX;
      // j moves back while the previous point is still right of RightX, so the line starts at the
      // first point past the edge and the segment crossing it is kept. For X values 1 to 10 and
      // RightX 7.5, j stops at the point with X = 8.
      while (j >= 1 && DataPoints[j - 1].X > mx)
        --j;
      #endregion Reducing unseen points

      Point prev_point = Point.Empty;
      // Drawing needs j above 0 and a displaced index of at least 1.
      if (j + displace > 0 && j > 0)
      {
        #region Variables
        double new_x, new_y;
        bool IsFast = fast;
        GdiGraphics gdi = null;
        try
        {
          if (IsFast)
          {
            gdi = new GdiGraphics(g);
            // The GDI pen is rebuilt only when marked stale, so repeated fast draws reuse it.
            if (_recache_gdi_objects)
            {
              if (IsFast)
              {
                delete_gdi_objects();
                cache_gdi_objects(gdi);
                _recache_gdi_objects = false;
              }
            }
            gdi.SelectObject(gdi_line_pen);
          }

          // The first point only sets the start position, GDI+ prev_point or the GDI current
          // position; no segment ends at it.
          new_x = context.GetX(DataPoints[j].X);
          new_y = context.GetY(DataPoints[j + displace].Y);
          if (!IsFast)
            prev_point = new Point((int)new_x, (int)new_y);
          else
            gdi.MoveTo((int)new_x, (int)new_y);

          if (!IsFast && marker_style != MarkerStyles.None)
            draw_marker(g, prev_point);
          #endregion

          // Starting at MaxValue gives the first point handled in the loop a grip. After that a
          // point needs to be at least 32 pixels left of the last grip, so x values 500, 480 and
          // 468 give grips at 500 and 468.
          double prev_selection_x = double.MaxValue;
          --j;
          // The loop runs while both indices are valid and the last x is NaN or not left of
          // rect.Left. The first point left of the edge is still drawn, so the line reaches the
          // border.
          while ((j + displace >= 0) && ((double.IsNaN(new_x) || new_x >= rect.Left) && j >= 0))
          {
            DataPoint point = DataPoints[j];
            new_x = context.GetX(point.X);
            // Points whose X maps to NaN are skipped without moving the start position, so the
            // line joins the neighbours on either side.
            if (!double.IsNaN(new_x))
            {
              new_y = context.GetY(DataPoints[j + displace].Y);

              Point current_point = new Point((int)new_x, (int)new_y);

              if (!IsFast)
              {
                g.DrawLine(line_pen, prev_point, current_point);
                prev_point = current_point;
              }
              else
              {
                gdi.DrawLineTo((int)new_x, (int)new_y);
              }

              if (!IsFast && marker_style != MarkerStyles.None)
                draw_marker(g, prev_point);

              if (is_selected)
              {
                if (prev_selection_x - new_x >= 32)
                {
                  SelectionGrips.Add(new Point((int)new_x, (int)new_y));
                  prev_selection_x = new_x;
                }
              }
            }
            --j;
          }
        }
        finally
        {
          // The GDI wrapper is disposed even when drawing throws.
          if (IsFast)
          {
            gdi.Dispose();
          }
        }
      }
    }

    /// <summary>
    /// The marker is centred on point using the cached pen and brush. A fill is drawn first, only
    /// when filling is on and the size is above 1, and the outline goes on top.
    /// </summary>
    void draw_marker(Graphics g, Point point)
    {
      switch (marker_style)
      {
        case MarkerStyles.None:
          break;

        case MarkerStyles.Square:
          if (marker_fill == YesNoEnum.Yes && marker_size > 1)
            g.FillRectangle(brush, (int)(point.X - marker_size / 2f), (int)(point.Y - marker_size / 2f), marker_size, marker_size);
          g.DrawRectangle(pen, (int)(point.X - marker_size / 2f), (int)(point.Y - marker_size / 2f), marker_size, marker_size);
          break;

        case MarkerStyles.Triangle:
          Point[] points = new Point[3];
          // Half the height of a triangle with side s, from sqrt(s² − (s/2)²) / 2. Here
          // marker_size / 2 is integer division, so for size 5 it gives 2, and the half height is
          // sqrt(25 − 4) / 2 ≈ 2.29.
          points[0] = new Point((int)(point.X - marker_size / 2f), (int)(point.Y + Math.Sqrt(Math.Pow(marker_size, 2) - Math.Pow(marker_size / 2, 2)) / 2));
          points[1] = new Point((int)(point.X + marker_size / 2f), (int)(point.Y + Math.Sqrt(Math.Pow(marker_size, 2) - Math.Pow(marker_size / 2, 2)) / 2));
          points[2] = new Point(point.X, (int)(point.Y - Math.Sqrt(Math.Pow(marker_size, 2) - Math.Pow(marker_size / 2, 2)) / 2));
          if (marker_fill == YesNoEnum.Yes && marker_size > 1)
            g.FillPolygon(brush, points);
          g.DrawLine(pen, points[0], points[1]);
          g.DrawLine(pen, points[0], points[2]);
          g.DrawLine(pen, points[2], points[1]);
          break;

        case MarkerStyles.Rhomb:
          Point[] rh_points = new Point[4];
          // Each vertex lies marker_size / √2 from the centre, about 7.07 pixels for size 10,
          // truncated to int.
          rh_points[0] = new Point((int)(point.X - marker_size / Math.Sqrt(2)), point.Y);
          rh_points[1] = new Point(point.X, (int)(point.Y - marker_size / Math.Sqrt(2)));
          rh_points[2] = new Point((int)(point.X + marker_size / Math.Sqrt(2)), point.Y);
          rh_points[3] = new Point(point.X, (int)(point.Y + marker_size / Math.Sqrt(2)));
          if (marker_fill == YesNoEnum.Yes && marker_size > 1)
            g.FillPolygon(brush, rh_points);
          g.DrawLine(pen, rh_points[0], rh_points[1]);
          g.DrawLine(pen, rh_points[1], rh_points[2]);
          g.DrawLine(pen, rh_points[2], rh_points[3]);
          g.DrawLine(pen, rh_points[3], rh_points[0]);
          break;

        case MarkerStyles.Circle:
          if (marker_fill == YesNoEnum.Yes && marker_size > 1)
            g.FillEllipse(brush, (int)(point.X - marker_size / 2f), (int)(point.Y - marker_size / 2f), marker_size, marker_size);
          // A 360-degree arc draws the full circle outline.
          g.DrawArc(pen, (int)(point.X - marker_size / 2f), (int)(point.Y - marker_size / 2f), marker_size, marker_size, 0, 360);
          break;

        case MarkerStyles.Cross:
          g.DrawLine(pen, new Point((int)(point.X - marker_size / 2f), (int)(point.Y - marker_size / 2f)), new Point((int)(point.X + marker_size / 2f), (int)(point.Y + marker_size / 2f)));
          g.DrawLine(pen, new Point((int)(point.X - marker_size / 2f), (int)(point.Y + marker_size / 2f)), new Point((int)(point.X + marker_size / 2f), (int)(point.Y - marker_size / 2f)));
          break;
      }
    }

    /// <summary>
    /// Scale is pixels per data unit, drawing width over the context X range; 400 pixels over 0–200
    /// gives 2. An empty or inverted range gives 0, which makes Draw return early, and without a
    /// context Scales is left unchanged.
    /// </summary>
    void calc_scale()
    {
      GraphComponentContext context = ComponentContext;
      if (context != null)
      {
        double width = context.MaxX - context.MinX;
        if (width > 0)
          Scales.XScale = context.DrawRect.Width / width;
        else
          Scales.XScale = 0;

        double height = context.MaxY - context.MinY;
        if (height > 0)
          Scales.YScale = context.DrawRect.Height / height;
        else
          Scales.YScale = 0;
      }
    }

    /// <summary>
    /// The first and last points are taken as the X extremes, which relies on ascending X, and the
    /// context range only widens.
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
          if (max_x > context.MaxX)
            context.MaxX = max_x;
          if (min_x < context.MinX)
            context.MinX = min_x;
        }
      }
    }

    /// <summary>
    /// NaN marks a range not yet computed; update_properties_state checks max_y for NaN before
    /// copying it.
    /// </summary>
    protected double max_x = Double.NaN, max_y = Double.NaN, min_x = Double.NaN, min_y = Double.NaN;
    /// <summary>
    /// The series Y range depends on the scale type. UserDefined uses the user bounds, Parent
    /// copies the context, and EntireData spans all points, or 0 to 0 with none. Shared and any
    /// other type fold in the on-screen points only.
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
        else
        if (scale_type == ScaleTypes.Parent)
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
            {
              max_y = 0;
              min_y = 0;
            }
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
              // The bounds start inverted so that the first visible Y sets both; with no visible
              // point they stay inverted.
              max_y = Double.MinValue;
              min_y = Double.MaxValue;
            }

            // Z order cutting
            int j = Math.Min(DataPoints.Count - 1, DataPoints.Count - 1 - displace);
            double mx = context.RightX;
            // Unlike Draw, this stops at the last point not right of RightX, so only on-screen
            // points count.
            while (j >= 0 && DataPoints[j].X > mx)
              --j;

            double x = double.MaxValue;
            // The walk goes leftwards and skips NaN x values. A point mapped exactly to 0 still
            // counts and ends the walk; one mapped below 0 ends it uncounted.
            while (j + displace >= 0 && ((double.IsNaN(x) || x > 0) && j >= 0))
            {
              x = context.GetX(DataPoints[j].X);
              if (!double.IsNaN(x))
              {
                if (x < 0)
                  break;
                double y = DataPoints[j + displace].Y;
                if (y > max_y) max_y = y;
                if (y < min_y) min_y = y;
              }
              --j;
            }
          }
        }

        // Normally the context range only widens, but Shared and EntireData overwrite it with this
        // series' range.
        if (max_y > context.MaxY || scale_type == ScaleTypes.Shared || scale_type == ScaleTypes.EntireData)
          context.MaxY = max_y;
        if (min_y < context.MinY || scale_type == ScaleTypes.Shared || scale_type == ScaleTypes.EntireData)
          context.MinY = min_y;
      }
    }
  }
}
