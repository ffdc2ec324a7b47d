/*
 * Holds the state a chart part draws with. GraphComponentContext maps values to pixels: once
 * DrawRect and the X and Y ranges are set, CalculateXScale and CalculateYScale derive pixels per
 * unit. GetX and GetY then turn values into pixel positions, and GetValueFromX and GetValueFromY
 * turn them back. Two decorators let a part share another context's X range while keeping its own
 * Y axis or shifting the shared one. GraphComponent is the base of chart parts and holds a
 * context, a layout rectangle, render settings and selection state. IGraphComponentCollection is a
 * typed list of parts that saves or loads itself through a Serializer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace melretix.Drawing.Charts.Components
{
    public class GraphComponentContext
    {
        /// <summary>
        /// The plot area in pixels; every mapping and scale is measured from its edges.
        /// </summary>
        public System.Drawing.Rectangle DrawRect;
        private double _max_y = 0;
        private double _min_y = 0;
        private double _max_x = 0;
        private double _min_x = 0;
        /// <summary>
        /// Pixels per X unit, set only by CalculateXScale. It stays zero until then, or when the
        /// range or width is empty.
        /// </summary>
        private double _x_scale = 0;
        private double _y_scale = 0;
        private bool _left_to_right = true;
        /// <summary>
        /// Set by UpdateScaleMode. It is false only when a logarithmic scale is asked for and both
        /// Y bounds are positive, because log2 of zero or a negative number is undefined.
        /// </summary>
        private bool _use_linear_y_scale = true;
        public System.Drawing.Color BackColor;
        private bool _LogarithmicYScale = false;

        public GraphComponentContext( bool leftToRight)
        {
            // Both constructors start from an empty 0..0 range, so both scales compute to zero
            // until real ranges are set.
            MaxY = MinY = MaxX = MinX = 0;
            LeftToRight = leftToRight;
        }
        public GraphComponentContext()
        {
            MaxY = MinY = MaxX = MinX = 0;
        }
        /// <summary>
        /// Left to right, MinX sits on the left edge; right to left, MaxX is pinned to the right
        /// edge instead. Both floor to a whole pixel. Example: Left 100, MinX 10, scale 2, x 15
        /// gives 110. Right to left with Right 600 and MaxX 20, the same x gives 590.
        /// </summary>
        public virtual double GetX( double x )
        {
            if ( LeftToRight )
                return Math.Floor( DrawRect.Left + ( x - MinX ) * _x_scale );
            return Math.Floor( DrawRect.Right - ( MaxX - x ) * _x_scale );
        }
        /// <summary>
        /// Times map as milliseconds (ticks / 10000), so an X range that holds times must be set in
        /// the same unit.
        /// </summary>
        public virtual double GetX( DateTime time )
        {
            return GetX( time.Ticks / (double)TimeSpan.TicksPerMillisecond );
        }
        /// <summary>
        /// Screen Y grows downward, so larger values are subtracted from Bottom. Example: Bottom
        /// 400, MinY 0, scale 4, y 25 gives 300. In log mode the distance is measured in log2
        /// units, so each doubling of the value moves the same number of pixels.
        /// </summary>
        public virtual double GetY( double y )
        {
            if (_use_linear_y_scale)
                return Math.Floor(DrawRect.Bottom - (y - MinY) * _y_scale);
            else
                return Math.Floor(DrawRect.Bottom - (Math.Log(y, 2) - Math.Log(MinY, 2)) * _y_scale);
        }
        /// <summary>
        /// Same mapping as GetY without flooring, for callers that need sub-pixel positions.
        /// </summary>
        public virtual double GetYUnrounded( double y )
        {
            if (_use_linear_y_scale)
                return DrawRect.Bottom - (y - MinY) * _y_scale;
            else
                return DrawRect.Bottom - (Math.Log(y, 2) - Math.Log(MinY, 2)) * _y_scale;
        }
        /// <summary>
        /// Inverts GetY. In log mode it raises 2 to the recovered log2 value. It divides by the Y
        /// scale, so it needs CalculateYScale to have produced a nonzero scale.
        /// </summary>
        public virtual double GetValueFromY(double y)
        {
            if (_use_linear_y_scale)
                return (DrawRect.Bottom - y)/_y_scale + MinY;
            else
                return Math.Pow(2, (DrawRect.Bottom - y) / _y_scale + Math.Log(MinY, 2));
        }
        /// <summary>
        /// Measures from the left edge and MinX, which matches GetX when LeftToRight is set.
        /// </summary>
        public virtual double GetValueFromX(double x)
        {
            return (x - DrawRect.Left) /_x_scale + MinX;
        }
        /// <summary>
        /// The X value at the plot's right edge: MaxX plus any pixel gap between MaxX's mapped
        /// position and the right edge, turned back into units.
        /// </summary>
        public virtual double RightX
        {
            get
            {
                return MaxX + (DrawRect.Right - GetNearestLeftX(MaxX))/_x_scale;
            }
        }
        /// <summary>
        /// The X value at the plot's left edge: MinX minus any pixel gap between the left edge and
        /// MinX's mapped position, in units.
        /// </summary>
        public virtual double LeftX
        {
            get
            {
                return MinX - (GetNearestRightX(MinX) - DrawRect.Left)/_x_scale;
            }
        }
        public virtual double BottomY
        {
            get
            {
                return MaxY;
            }
        }
        public virtual double TopY
        {
            get
            {
                return MinY;
            }
        }
        public virtual double XScale
        {
            get
            {
                return _x_scale;
            }
        }
        public virtual double YScale
        {
            get
            {
                return _y_scale;
            }
        }
        /// <summary>
        /// Hooks that derived contexts can override to snap to a neighbouring position. The base
        /// uses GetX itself, so RightX and LeftX only absorb flooring gaps.
        /// </summary>
        protected virtual double GetNearestLeftX(double x)
        {
            return GetX(x);
        }
        protected virtual double GetNearestRightX(double x)
        {
            return GetX(x);
        }
        /// <summary>
        /// An empty or inverted range, or a zero width, yields 0 instead of dividing by zero or
        /// going negative. Example: width 500 over the range 0..250 gives 2 pixels per unit.
        /// </summary>
        public void CalculateXScale()
        {
            if (MaxX - MinX > 0 && DrawRect.Width > 0)
                _x_scale = DrawRect.Width/(MaxX - MinX);
            else
                _x_scale = 0;
        }
        /// <summary>
        /// Log mode spreads the height over the log2 span. Example: the range 1..1024 spans 10
        /// units, so a height of 400 gives 40 pixels per doubling.
        /// </summary>
        public void CalculateYScale()
        {
            if (_use_linear_y_scale)
            {
                if (MaxY - MinY > 0 && DrawRect.Height > 0)
                    _y_scale = DrawRect.Height / (MaxY - MinY);
                else
                    _y_scale = 0;
            }
            else
            {
                if (Math.Log(MaxY, 2) - Math.Log(MinY, 2) > 0 && DrawRect.Height > 0)
                    _y_scale = DrawRect.Height / (Math.Log(MaxY, 2) - Math.Log(MinY, 2));
                else
                    _y_scale = 0;
            }
        }
        /// <summary>
        /// Run this after the Y bounds are known and before CalculateYScale or any GetY call, since
        /// both read the mode it sets.
        /// </summary>
        public void UpdateScaleMode()
        {
            if (LogarithmicYScale)
            {
                if (MinY > 0 && MaxY > 0)
                    _use_linear_y_scale = false;
                else
                    _use_linear_y_scale = true;
            }
            else
                _use_linear_y_scale = true;
        }

        public virtual bool LeftToRight
        {
            get { return _left_to_right; }
            set { _left_to_right = value; }
        }

        public virtual double MaxY
        {
            get
            {
                return _max_y;
            }
            set
            {
                _max_y = value;
            }
        }

        public virtual double MinY
        {
            get
            {
                return _min_y;
            }
            set
            {
                _min_y = value;
            }
        }

        public virtual double MaxX
        {
            get
            {
                return _max_x;
            }
            set
            {
                _max_x = value;
            }
        }

        public virtual double MinX
        {
            get
            {
                return _min_x;
            }
            set
            {
                _min_x = value;
            }
        }

        /// <summary>
        /// True when the colour's HSL brightness is below one half, e.g. black at 0.
        /// </summary>
        public bool IsDarkBackground
        {
            get
            {
                return BackColor.GetBrightness() < 0.5;
            }
        }

        public bool LogarithmicYScale
        {
            get { return _LogarithmicYScale; }
            set { _LogarithmicYScale = value; }
        }
    }

    /// <summary>
    /// Forwards MaxX, MinX and the LeftToRight getter to an inner context, so the part shares that
    /// X range and direction. Its Y range, scales and DrawRect stay its own, and its X scale is
    /// computed here from the forwarded range.
    /// </summary>
    public class UserDefinedYScaleGraphComponentContextDecorator : GraphComponentContext
    {
        private GraphComponentContext _aggregated_context = null;

        public UserDefinedYScaleGraphComponentContextDecorator(GraphComponentContext aggregatedContext)
        {
            _aggregated_context = aggregatedContext;
        }

        public override double MaxX
        {
            get
            {
                return _aggregated_context.MaxX;
            }
            set
            {
                // Writing X bounds here changes them for every part that uses the inner context.
                if (_aggregated_context != null)
                    _aggregated_context.MaxX = value;
            }
        }

        public override double MinX
        {
            get
            {
                return _aggregated_context.MinX;
            }
            set
            {
                if (_aggregated_context != null)
                    _aggregated_context.MinX = value;
            }
        }

        public override bool LeftToRight
        {
            get
            {
                return _aggregated_context.LeftToRight;
            }
        }

        protected GraphComponentContext AggregatedContext
        {
            get
            {
                return _aggregated_context;
            }
        }
    }

    /// <summary>
    /// Plots values on the inner context's Y axis shifted by OverlayYDisplace. A value y lands
    /// where y plus the displacement would, and the Y bounds read back lowered by it.
    /// </summary>
    public class OverlayYScaleGraphComponentContextDecorator : UserDefinedYScaleGraphComponentContextDecorator
    {
        /// <summary>
        /// Example: a displacement of 10 makes the value 5 plot where 15 does on the inner axis,
        /// and an inner MinY of 10 reads here as 0.
        /// </summary>
        public double OverlayYDisplace;

        public OverlayYScaleGraphComponentContextDecorator(GraphComponentContext aggregatedContext)
            : base(aggregatedContext)
        {
        }

        public override double GetY(double y)
        {
            return AggregatedContext.GetY(y + OverlayYDisplace);
        }

        public override double GetYUnrounded(double y)
        {
            return AggregatedContext.GetYUnrounded(y + OverlayYDisplace);
        }

        public override double GetValueFromY(double y)
        {
            return AggregatedContext.GetValueFromY(y) - OverlayYDisplace;
        }

        /// <summary>
        /// The setters write the displaced value into the shared inner context, so setting overlay
        /// bounds moves the inner axis too. Reads and writes undo each other.
        /// </summary>
        public override double MinY
        {
            get
            {
                return AggregatedContext.MinY - OverlayYDisplace;
            }
            set
            {
                if (AggregatedContext != null)
                    AggregatedContext.MinY = value + OverlayYDisplace;
            }
        }

        public override double MaxY
        {
            get
            {
                return AggregatedContext.MaxY - OverlayYDisplace;
            }
            set
            {
                if (AggregatedContext != null)
                    AggregatedContext.MaxY = value + OverlayYDisplace;
            }
        }
    }

    /// <summary>
    /// A part of a chart. The chart drives every part through the same steps: AdjustLayout takes
    /// the part's strip off the chart rectangle, FinalizeLayout hands it the plot area that is
    /// left, InitRanges, UpdateRangeX/UpdateRangeY and AdjustXRanges/AdjustYRanges set the value
    /// ranges of its context, BeforeDraw and Draw paint it. Parts that share a context share one
    /// mapping of values to pixels. The base does nothing in these steps except keep the context:
    /// InitRanges empties its ranges and FinalizeLayout sets its DrawRect.
    /// </summary>
    public class GraphComponent : ISelectable
    {
        /// <summary>
        /// May be null; every member of GraphComponent that reads the context checks for that
        /// first.
        /// </summary>
        private GraphComponentContext _context;
        /// <summary>
        /// The part's own strip, set by parts whose AdjustLayout takes one. It stays empty
        /// otherwise, so EraseBackground then fills nothing.
        /// </summary>
        private Rectangle _component_rectangle = Rectangle.Empty;
        private bool _fast;
        private bool _enabled = true;
        private bool _is_parent_graph_component;
        private bool _is_selected;
        private List<Point> _selection_grips;
        private float _transparency;
        private SmoothingMode _smoothing_mode = SmoothingMode.Default;
        private PixelOffsetMode _pixel_offset_mode = PixelOffsetMode.Default;
        private TextRenderingHint _text_rendering_hint = TextRenderingHint.SystemDefault;

        /// <summary>
        /// Set when a change needs the chart laid out again; the chart clears it before drawing.
        /// </summary>
        public bool NeedToRebuildChart;

        /// <summary>
        /// True while the chart draws this part alone to find what lies under the mouse.
        /// </summary>
        public bool SelectionTest;

        /// <summary>
        /// A part of its own, with a context of its own.
        /// </summary>
        public GraphComponent() : this(new GraphComponentContext())
        {
        }

        /// <summary>
        /// Unlike setting ComponentContext, passing the context here does not call
        /// OnContextChanged.
        /// </summary>
        public GraphComponent(GraphComponentContext context)
        {
            _context = context;
        }

        /// <summary>
        /// Setting it tells the part through OnContextChanged.
        /// </summary>
        public virtual GraphComponentContext ComponentContext
        {
            get { return _context; }
            set
            {
                _context = value;
                OnContextChanged();
            }
        }

        /// <summary>
        /// A hook for parts that derive data from their context; the base does nothing.
        /// </summary>
        protected virtual void OnContextChanged()
        {
        }

        /// <summary>
        /// The background the part is drawn on, kept in its context.
        /// </summary>
        public Color BackColor
        {
            get { return ComponentContext != null ? ComponentContext.BackColor : Color.Empty; }
            set
            {
                if (ComponentContext != null)
                    ComponentContext.BackColor = value;
            }
        }

        public Rectangle ComponentRectangle
        {
            get { return _component_rectangle; }
            set { _component_rectangle = value; }
        }

        /// <summary>
        /// The plot area of the part's context.
        /// </summary>
        public Rectangle DrawRectangle()
        {
            return ComponentContext != null ? ComponentContext.DrawRect : Rectangle.Empty;
        }

        public virtual bool Fast
        {
            get { return _fast; }
            set { _fast = value; }
        }

        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        public virtual bool IsParentGraphComponent
        {
            get { return _is_parent_graph_component; }
            set { _is_parent_graph_component = value; }
        }

        public virtual bool CanBeSelected
        {
            get { return true; }
        }

        public virtual bool DrawInSecondPass
        {
            get { return false; }
        }

        public virtual bool NeedToEraseBackground
        {
            get { return false; }
        }

        /// <summary>
        /// Whether InitRanges empties the Y range when the chart asks it to.
        /// </summary>
        public virtual bool NeedToResetYRanges
        {
            get { return true; }
        }

        /// <summary>
        /// Whether the chart widens a flat Y range so that it has a height.
        /// </summary>
        public virtual bool NeedToAdjustYScaleToBeNonZero
        {
            get { return true; }
        }

        /// <summary>
        /// 0 is opaque; the chart blends the part with 1 - Transparency of its opacity.
        /// </summary>
        public float Transparency
        {
            get { return _transparency; }
            set { _transparency = value; }
        }

        /// <summary>
        /// Any positive Transparency counts as transparent; zero or a negative value counts as
        /// opaque.
        /// </summary>
        public bool IsTransparent
        {
            get { return _transparency > 0; }
        }

        public SmoothingMode SmoothingMode
        {
            get { return _smoothing_mode; }
            set { _smoothing_mode = value; }
        }

        public PixelOffsetMode PixelOffsetMode
        {
            get { return _pixel_offset_mode; }
            set { _pixel_offset_mode = value; }
        }

        public TextRenderingHint TextRenderingHint
        {
            get { return _text_rendering_hint; }
            set { _text_rendering_hint = value; }
        }

        #region Layout, ranges and drawing

        /// <summary>
        /// The base takes no strip and leaves drawRect unchanged.
        /// </summary>
        public virtual void AdjustLayout(ref Rectangle drawRect)
        {
        }

        public virtual void FinalizeLayout(Rectangle rect)
        {
            if (ComponentContext != null)
                ComponentContext.DrawRect = rect;
        }

        /// <summary>
        /// Infinite starting values let the first value become both the minimum and the maximum.
        /// </summary>
        public virtual void InitRanges(bool resetYRanges)
        {
            GraphComponentContext context = ComponentContext;
            if (context == null)
                return;
            context.MaxX = double.NegativeInfinity;
            context.MinX = double.PositiveInfinity;
            // Y is reset only when the caller asks and the part agrees. A part whose
            // NeedToResetYRanges returns false keeps its Y range across a rebuild.
            if (resetYRanges && NeedToResetYRanges)
            {
                context.MaxY = double.NegativeInfinity;
                context.MinY = double.PositiveInfinity;
            }
        }

        public virtual void UpdateRangeX()
        {
        }

        public virtual void UpdateRangeY()
        {
        }

        public virtual void AdjustXRanges(Graphics g)
        {
        }

        public virtual void AdjustYRanges(Graphics g)
        {
        }

        public virtual void BeforeDraw(Graphics g)
        {
        }

        public virtual void Draw(Graphics g)
        {
        }

        /// <summary>
        /// Fills the part's rectangle with the back colour.
        /// </summary>
        public virtual void EraseBackground(Graphics g)
        {
            using (SolidBrush brush = new SolidBrush(BackColor))
                g.FillRectangle(brush, ComponentRectangle);
        }

        #endregion Layout, ranges and drawing

        #region Selection

        public bool IsSelected
        {
            get { return _is_selected; }
        }

        public virtual void Select()
        {
            _is_selected = true;
        }

        /// <summary>
        /// Dropping the grips stops a stale set from being drawn after the part is selected again,
        /// until Draw fills them anew.
        /// </summary>
        public virtual void Deselect()
        {
            _is_selected = false;
            SelectionGrips = null;
        }

        /// <summary>
        /// The points where a selected part shows a grip; Draw fills them while it is selected.
        /// </summary>
        protected virtual List<Point> SelectionGrips
        {
            get { return _selection_grips; }
            set { _selection_grips = value; }
        }

        public virtual void DrawSelectionGrips(Graphics g)
        {
            if (SelectionGrips != null)
                DrawSelectionGrips(g, SelectionGrips);
        }

        /// <summary>
        /// A small square in the inverse of the back colour at each grip.
        /// </summary>
        protected virtual void DrawSelectionGrips(Graphics g, List<Point> selectionGrips)
        {
            Color back = BackColor;
            // Inverting each colour channel sets grips apart from the background: white gives
            // black, and navy (0,0,128) gives (255,255,127).
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(255 - back.R, 255 - back.G, 255 - back.B)))
            {
                foreach (Point grip in selectionGrips)
                    g.FillRectangle(brush, grip.X - 2, grip.Y - 2, 5, 5);
            }
        }

        #endregion Selection
    }

    [melretix.Serialization.CustomSerializable("{C1A8D198-44AB-4cbc-B924-113AA5D4749F}")]
    public class IGraphComponentCollection :
        melretix.Collections.Generic.GenericListCollectionBaseWithEvents<IGraphComponent>,
        melretix.Serialization.ICustomSerializable
    {
        public IGraphComponentCollection()
        {
        }

        public IGraphComponentCollection(IGraphComponentCollection value)
        {
            AddRange(value);
        }

        public IGraphComponentCollection(IGraphComponent[] value)
        {
            this.AddRange(value);
        }

        public override IGraphComponent this[int index]
        {
            get
            {
                return (base[index]);
            }
            set
            {
                base[index] = value;
            }
        }

        public override void Add(IGraphComponent value)
        {
            base.Add(value);
        }

        /// <summary>
        /// Adds the items one by one through Add, so each takes the same path as a single Add.
        /// </summary>
        public void AddRange(IGraphComponent[] value)
        {
            for (int i = 0; (i < value.Length); i = (i + 1))
            {
                this.Add(value[i]);
            }
        }

        public void AddRange(IGraphComponentCollection value)
        {
            for (int i = 0; (i < value.Count); i = (i + 1))
            {
                this.Add(value[i]);
            }
        }

        public override bool Contains(IGraphComponent value)
        {
            return (base.Contains(value));
        }

        public override void CopyTo(IGraphComponent[] array, int index)
        {
            base.CopyTo(array, index);
        }

        public override int IndexOf(IGraphComponent value)
        {
            return (base.IndexOf(value));
        }

        public override void Insert(int index, IGraphComponent value)
        {
            base.Insert(index, value);
        }
        
        public IGraphComponentEnumerator GetEnumerator()
        {
            return new IGraphComponentEnumerator(this);
        }

        public override bool Remove(IGraphComponent value)
        {
            return base.Remove(value);
        }

        /// <summary>
        /// Fills the collection by running Serialize, which reads elements whenever the serializer
        /// is not saving.
        /// </summary>
        public IGraphComponentCollection(melretix.Serialization.Serializer serializer)
        {
            Serialize(serializer);
        }

        /// <summary>
        /// One routine both saves and loads. The count returned by ElementAttribute drives the
        /// loop, and each loaded element is cast with as, so one that is not an IGraphComponent is
        /// added as null.
        /// </summary>
        public virtual void Serialize(melretix.Serialization.Serializer serializer)
        {
            int count = Count;
            serializer.StartElement("IGraphComponentCollection");
            count = serializer.ElementAttribute("Count", count);
            for ( int i = 0 ; i < count ; ++i )
            {
                if ( serializer.Saving )
                    serializer.DataElement<IGraphComponent>( "IGraphComponent", this[i] );
                else
                    Add( serializer.DataElement( "IGraphComponent", (melretix.Serialization.ICustomSerializable)null ) as IGraphComponent );
            }
            serializer.EndElement();
        }

        /// <summary>
        /// Wraps the collection's non-generic enumerator. The public and explicit interface members
        /// forward to the same inner enumerator, so both share one position.
        /// </summary>
        public class IGraphComponentEnumerator :
            System.Collections.IEnumerator
        {
            System.Collections.IEnumerator ListEnumerator;
            System.Collections.IEnumerable temp;
            
            public IGraphComponentEnumerator(IGraphComponentCollection mappings)
            {
                temp = ((System.Collections.IEnumerable)(mappings));
                this.ListEnumerator = this.temp.GetEnumerator();
            }
            public IGraphComponent Current
            {
                get
                {
                    return ((IGraphComponent)(ListEnumerator.Current));
                }
            }
            object System.Collections.IEnumerator.Current
            {
                get
                {
                    return this.ListEnumerator.Current;
                }
            }
            public bool MoveNext()
            {
                return this.ListEnumerator.MoveNext();
            }
            bool System.Collections.IEnumerator.MoveNext()
            {
                return this.ListEnumerator.MoveNext();
            }
            public void Reset()
            {
                this.ListEnumerator.Reset();
            }
            void System.Collections.IEnumerator.Reset()
            {
                this.ListEnumerator.Reset();
            }
        }
    }
}
