/*
 * Base class for chart drawing tools whose anchor points (grips) are kept twice: as screen pixels
 * and as data positions. A data position's X is a bar's end time in ticks and its Y is a chart
 * value, and int.MinValue marks an unset grip. Drawing, grip moves, property edits and tooltip
 * reads all call the subclass's Calculate after setting a call reason, which the protected
 * Drawing, BeforeGripMove, PropertyChanged and ToolTip flags expose. Before each draw,
 * update_grips reprojects data positions onto the current view or derives them from screen
 * positions. internal_construct builds the grip lists, and serialization runs it on load.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using melretix.Drawing.Charts.Components;
using melretix.Windows.Forms;
using melretix;
using talmeZa.Data;
using talmeZa.Data.Collections;
using talmeZa.Messages;
using melretix.Serialization;
using talmeZa.Messages.Alerts;
using System.IO;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Reflection;

namespace talmeZa.Analysis.DrawingTools
{
    [CustomSerializable("{95415330-DC48-4068-90E4-AE4819692973}")]
    public abstract class DrawingTool : AnalysisTechniqueWithContext, IGraphComponent, IConfigurableProperties, ICustomSerializable, IDrawingToolModifier
    {
        protected const int HALF_OF_SELECTION_GRIP_WIDTH = 3;
        protected const int RECOMMENDED_GRIP_SPACING = 32;

        /// <summary>
        /// Tells Calculate why it is running. It is set just before each Calculate call and left in
        /// place afterwards, so it always reflects the latest call.
        /// </summary>
        private enum CallReason
        {
            Drawing,
            BeforeGripMove,
            PropertiesChange,
            ToolTip,
        }

        /// <summary>
        /// Double-precision data position of a grip: X holds bar end-time ticks and Y holds a chart
        /// value.
        /// </summary>
        private struct PointD
        {
            public double X;
            public double Y;

            public PointD(double x, double y)
            {
                X = x;
                Y = y;
            }
        }

        /// <summary>
        /// Parallel to EditGrips, index for index. These data positions survive scrolling and
        /// zooming, while EditGrips holds pixel positions for the current view. Both lists start
        /// with EditGripsCount entries set to int.MinValue.
        /// </summary>
        private List<PointD> RealEditGrips = new List<PointD>();
        private List<PointF> EditGrips = new List<PointF>();
        
        private CallReason _call_reason;

        /// <summary>
        /// Only readable during a BeforeGripMove call, and -1 until the first move.
        /// </summary>
        int _moving_grip_index = -1;
        /// <summary>
        /// Grip outlined by DrawSelectionGrips. It starts at 0, and Move sets it to -1 so no grip
        /// stays highlighted after the whole tool is dragged.
        /// </summary>
        private int _selected_grip_index;

        Bitmap temperature_scale;

        /// <summary>
        /// Set by any property edit. Draw consumes it by running one PropertiesChange Calculate
        /// before the drawing pass.
        /// </summary>
        private bool _property_changed = false;
        /// <summary>
        /// Grip count read from serialized data. MissingDrawingTool reports it as its
        /// EditGripsCount.
        /// </summary>
        internal int LoadedEditGripsCount;

        private bool _editing;

        public abstract int EditGripsCount
        {
            get;
        }

        protected abstract void Calculate(AnalysisTechniqueContext context);

        /// <summary>
        /// _created_grips_count counts grips fixed by MoveGrip with fixGrip set, and
        /// _specified_grips_count counts grips placed at all. Both only grow, to gripIndex + 1.
        /// </summary>
        private int _created_grips_count;
        private int _specified_grips_count;
        private PointF _new_grip_point;

        /// <summary>
        /// Set when a subclass calls UpdateGrip during a BeforeGripMove Calculate. It tells
        /// MoveGrip to resync data positions from the screen grips.
        /// </summary>
        private bool _update_grip_called;
        private bool _grips_are_complete;
        private Graphics _graphics;
        private melretix.Drawing.Charts.Components.GraphComponent _graph_component;

        internal List<Point> SelectionGrips;

        int _first_right_visible_bar;

        protected bool Drawing { get { return _call_reason == CallReason.Drawing; } }
        protected bool BeforeGripMove { get { return _call_reason == CallReason.BeforeGripMove; } }
        protected bool PropertyChanged { get { return _call_reason == CallReason.PropertiesChange; } }
        protected bool ToolTip { get { return _call_reason == CallReason.ToolTip; } }

        /// <summary>
        /// Shared setup for every construction path except the serializer one, which runs it from
        /// SerializeEditGrips once the stored grip count is known. The grip lists must exist before
        /// update_grips or MoveGrip index into them.
        /// </summary>
        private void internal_construct()
        {
            _graph_component = new GraphComponentFromDrawingTool(this);
            initialize_grips();
            Properties.SetValue += new melretix.Windows.Forms.PropertySpecEventHandler(Properties_SetValue);
            temperature_scale = LoadBitmap(typeof(DrawingTool), "talmeZa.Resources.TemperatureScale.bmp", false, new Point(0, 0));
        }

        void Properties_SetValue(object sender, melretix.Windows.Forms.PropertySpecEventArgs e)
        {
            _property_changed = true;
        }

        public DrawingTool()
        {
            internal_construct();
        }

        /// <summary>
        /// Adds EditGripsCount unset grips to each list. The virtual count is read while the base
        /// constructor runs, before any subclass constructor body, so a subclass count must not
        /// depend on state that its constructor sets.
        /// </summary>
        private void initialize_grips()
        {
            for (int i = 0; i < EditGripsCount; i++)
            {
                EditGrips.Add(new PointF(int.MinValue, int.MinValue));
                RealEditGrips.Add(new PointD(int.MinValue, int.MinValue));
            }
        }

        protected DrawingTool(AnalysisContext context)
            : base(context)
        {
            internal_construct();
        }

        /// <summary>
        /// Builds no grips here, because SerializeEditGrips does that during loading. Every grip of
        /// a loaded tool counts as created.
        /// </summary>
        public DrawingTool(Serializer serializer) : base(serializer)
        {
            _created_grips_count = EditGripsCount;
        }

        /// <summary>
        /// Nests the base data and then the grips inside a DrawingTool element. Loading reads the
        /// elements in this same order.
        /// </summary>
        public override void Serialize(Serializer serializer)
        {
            serializer.StartElement("DrawingTool");
            base.Serialize(serializer);
            SerializeEditGrips(serializer);
            serializer.EndElement();
        }

        /// <summary>
        /// Reads or writes editGripsCount RealEditGrip elements, each with X and Y. Only data
        /// positions are stored, and screen positions are rebuilt by update_grips on the next draw.
        /// The lists must already hold at least editGripsCount entries.
        /// </summary>
        private void SerializeEditGripsInternal(Serializer serializer, int editGripsCount)
        {
            for (int i = 0; i < editGripsCount; i++)
            {
                serializer.StartElement("RealEditGrip");
                if (serializer.Saving)
                {
                    serializer.DataElement("X", RealEditGrips[i].X);
                    serializer.DataElement("Y", RealEditGrips[i].Y);
                }
                else
                {
                    double x = 0;
                    double y = 0;
                    x = serializer.DataElement("X", x);
                    y = serializer.DataElement("Y", y);
                    RealEditGrips[i] = new PointD(x, y);
                }
                serializer.EndElement();
            }
        }

        /// <summary>
        /// LoadedEditGripsCount first takes the current count, which is the value written when
        /// saving, and then whatever DataElement returns, which on load is the stored count.
        /// internal_construct runs after that read, so lists sized by EditGripsCount can depend on
        /// it, and before the loop fills them.
        /// </summary>
        protected void SerializeEditGrips(Serializer serializer)
        {
            serializer.StartElement("EditGrips");
            LoadedEditGripsCount = EditGripsCount;
            LoadedEditGripsCount = serializer.DataElement("EditGripsCount", EditGripsCount);
            if (serializer.Loading) internal_construct();
            SerializeEditGripsInternal(serializer, LoadedEditGripsCount);
            serializer.EndElement();
        }

        public bool IsEditing
        {
            get
            {
                return _editing;
            }
        }

        public void BeginEdit()
        {
            _editing = true;
        }

        public void EndEdit()
        {
            _editing = false;
        }

        /// <summary>
        /// Hit-tests a square of 2*(3+2)=10 pixels centred on each grip, spanning X-5 to X+5. For
        /// example, a grip at (100,50) is hit by (104,53). Returns the first matching index, or -1.
        /// </summary>
        public int GetGripIndexByPoint(Point point)
        {
            for (int i = 0; i < EditGrips.Count; i++)
            {
                PointF grip = EditGrips[i];
                RectangleF grip_rect =
                    new RectangleF(grip.X - HALF_OF_SELECTION_GRIP_WIDTH - 2, grip.Y - HALF_OF_SELECTION_GRIP_WIDTH - 2,
                                   2 * (HALF_OF_SELECTION_GRIP_WIDTH + 2), 2 * (HALF_OF_SELECTION_GRIP_WIDTH + 2));
                if (grip_rect.Contains(point)) return i;
            }
            return -1;
        }

        public int CreatedGripsCount
        {
            get { return _created_grips_count; }
        }

        public int SpecifiedGripsCount
        {
            get { return _specified_grips_count; }
        }

        /// <summary>
        /// Outlines only the selected grip with a 13-pixel circle whose box starts 7 pixels left of
        /// and above the point. It reads the SelectionGrips snapshot taken by the other overload
        /// and skips grips with a negative coordinate, such as unset ones.
        /// </summary>
        public void DrawSelectionGrips(Graphics g, List<Point> selectionGrips)
        {
            if (IsEditing && SelectionGrips != null)
            {
                int selectedGripWidth = 13;
                int selectedGripHalfWidth = selectedGripWidth / 2 + 1;
                if (_selected_grip_index < EditGripsCount && _selected_grip_index >= 0)
                {
                    Point grip = SelectionGrips[_selected_grip_index];
                    if (grip.X >= 0 && grip.Y >= 0)
                        g.DrawEllipse(Pens.AliceBlue,
                                      new Rectangle(grip.X - selectedGripHalfWidth, grip.Y - selectedGripHalfWidth,
                                                    selectedGripWidth, selectedGripWidth));
                }
            }
        }

        public PointF GetGripCoord(int gripIndex)
        {
            return EditGrips[gripIndex];
        }

        public PointF GetGripRealCoord(int gripIndex)
        {
            PointD temp = RealEditGrips[gripIndex];
            return new PointF((float)temp.X, (float) temp.Y);
        }

        /// <summary>
        /// Draws nothing itself. It snapshots EditGrips as integer points into SelectionGrips,
        /// dropping fractions, for the other overload to use.
        /// </summary>
        public virtual void DrawSelectionGrips(Graphics g)
        {
            SelectionGrips = EditGrips.ConvertAll(delegate(PointF input)
                                        {
                                            return new Point((int) input.X, (int) input.Y);
                                        });
        }

        /// <summary>
        /// Clamps the point into the draw rectangle, including its last pixel. For example, X=10
        /// and Width=100 keep x within 10..109. With an empty rectangle the point is left
        /// unchanged.
        /// </summary>
        protected virtual void EnsureGripIsVisible(int gripIndex, ref PointF gripPoint)
        {
            float x = gripPoint.X;
            float y = gripPoint.Y;
            Rectangle visible = GetDrawRect();
            if (visible.Width > 0 && visible.Height > 0)
            {
                if (x < visible.X) x = visible.X;
                else if (x >= visible.X + visible.Width) x = visible.X + visible.Width - 1;
                if (y < visible.Y) y = visible.Y;
                else if (y >= visible.Y + visible.Height) y = visible.Y + visible.Height - 1;
            }
            gripPoint = new PointF(x, y);
        }

        /// <summary>
        /// Throws unless the most recent Calculate was a BeforeGripMove call; MovingGripIndex
        /// behaves the same way.
        /// </summary>
        protected PointF NewGripPoint
        {
            get
            {
                if (_call_reason == CallReason.BeforeGripMove) return _new_grip_point;
                throw new NotSupportedException("NewGripPoint is available only in BeforeGripMove Call");
            }
        }

        protected int MovingGripIndex
        {
            get
            {
                if (_call_reason == CallReason.BeforeGripMove) return _moving_grip_index;
                throw new NotSupportedException("MovingGripIndex is available only in BeforeGripMove Call");
            }
        }
        
        /// <summary>
        /// Runs Calculate with the moving grip and its target exposed, so the subclass can react,
        /// for example through UpdateGrip. Any exception marks the technique invalid, after which
        /// Draw and later moves return at once.
        /// </summary>
        protected virtual void OnBeforeGripMove(int gripIndex, PointF newGripPoint)
        {
            if (InvalidAnalysisTehcnique) return;
            try
            {
                _call_reason = CallReason.BeforeGripMove;
                _moving_grip_index = gripIndex;
                _new_grip_point = newGripPoint;
                Calculate(Context);
            }
            catch
            {
                InvalidAnalysisTehcnique = true;
            }
        }

        /// <summary>
        /// For subclasses during BeforeGripMove. It sets a screen grip directly and flags MoveGrip
        /// to recompute data positions from screen grips afterwards.
        /// </summary>
        protected void UpdateGrip(int gripIndex, PointF newGripPoint)
        {
            EditGrips[gripIndex] = newGripPoint;
            _update_grip_called = true;
        }

        /// <summary>
        /// Order matters. The point is clamped, the subclass sees it in BeforeGripMove, and any
        /// grips it changed get data positions from the screen. Only then is the dragged grip
        /// written, so the subclass's own change to that grip is overwritten. The data position is
        /// skipped when the X range is zero.
        /// </summary>
        public void MoveGrip(int gripIndex, PointF gripPoint, bool fixGrip)
        {
            EnsureGripIsVisible(gripIndex, ref gripPoint);
            _update_grip_called = false;
            OnBeforeGripMove(gripIndex, gripPoint);
            if (_update_grip_called)
            {
                update_grips(true);
                _update_grip_called = false;
            }
            EditGrips[gripIndex] = gripPoint;
            if (GraphComponent.ComponentContext.MaxX != GraphComponent.ComponentContext.MinX)
                RealEditGrips[gripIndex] =
                    new PointD(
                        get_real_grip_x_from_screen_x(gripPoint.X),
                        GraphComponent.ComponentContext.GetValueFromY(gripPoint.Y));
            _selected_grip_index = gripIndex;
            // Counts grow to the highest index touched plus one. For example, placing grip 1 first
            // on a new tool gives 2 specified grips, and gives 2 created grips only if fixGrip is
            // set.
            if (gripIndex + 1 > _created_grips_count)
            {
                if (fixGrip) _created_grips_count = gripIndex + 1;
                _specified_grips_count = gripIndex + 1;
            }
        }

        /// <summary>
        /// Converts screen X to a value, snaps it to the visually closest bar and returns that
        /// bar's UTC end time in ticks, so data X lands on a bar. Returns int.MinValue when no bar
        /// is found, which later reads as unset.
        /// </summary>
        private double get_real_grip_x_from_screen_x(double screenX)
        {
            double x = GraphComponent.ComponentContext.GetValueFromX(screenX);
            BarCollection bars = ((ReadOnlyBarCollectionWithLimiter)Context.Bars).UnderlyingBarCollection;
            if (bars != null)
            {
                int index = ((IBarCollectionModifier)((ReadOnlyBarCollectionWithLimiter)Context.Bars).UnderlyingBarCollection).
                    FindVisuallyClosestBarByX(x);
                if (index >= 0)
                {
                    return bars[index].UniversalEndTime.Ticks;
                }
            }
            return int.MinValue;
        }

        /// <summary>
        /// Inverse of get_real_grip_x_from_screen_x. It looks up a bar by the stored end-time ticks
        /// and returns that bar's screen X, or double.MinValue when the lookup fails.
        /// </summary>
        private double get_screen_x_from_real_x(double realX)
        {
            BarCollection bars = ((ReadOnlyBarCollectionWithLimiter)Context.Bars).UnderlyingBarCollection;
            if (bars != null)
            {
                int index = ((IBarCollectionModifier)((ReadOnlyBarCollectionWithLimiter)Context.Bars).UnderlyingBarCollection).
                    FindBarByEndTime(new DateTime((long)realX, DateTimeKind.Utc), false);
                if (index >= 0)
                {
                    return GraphComponent.ComponentContext.GetX(bars[index].X);
                }
            }
            return double.MinValue;
        }

        private bool update_grips()
        {
            return update_grips(false);
        }

        /// <summary>
        /// Last view range and scales seen by update_grips. Starting at int.MinValue makes an
        /// initial view with other values count as a change.
        /// </summary>
        double previous_min_x = int.MinValue;
        double previous_max_x = int.MinValue;
        
        double previous_min_y = int.MinValue;
        double previous_max_y = int.MinValue;

        double previous_x_scale = int.MinValue;
        double previous_y_scale = int.MinValue;

        /// <summary>
        /// Syncs the two grip lists for the current view. Returns true only when the draw rectangle
        /// is non-empty and the loop never hits an unusable grip. Draw stores the result in
        /// GripsAreComplete.
        /// </summary>
        private bool update_grips(bool updateFromEditGripsOnly)
        {
            Rectangle visibleRect = GetDrawRect();

            // While not editing, a change of range or scale discards the screen position of each
            // grip that has a data position, so the loop below reprojects it instead of keeping
            // pixels from the old view.
            if (!IsEditing)
            {
                if (previous_min_x != GraphComponent.ComponentContext.MinX ||
                    previous_max_x != GraphComponent.ComponentContext.MaxX ||
                    previous_min_y != GraphComponent.ComponentContext.MinY ||
                    previous_max_y != GraphComponent.ComponentContext.MaxY ||
                    previous_x_scale != GraphComponent.ComponentContext.XScale ||
                    previous_y_scale != GraphComponent.ComponentContext.YScale)
                {
                    previous_min_x = GraphComponent.ComponentContext.MinX;
                    previous_max_x = GraphComponent.ComponentContext.MaxX;

                    previous_min_y = GraphComponent.ComponentContext.MinY;
                    previous_max_y = GraphComponent.ComponentContext.MaxY;

                    previous_x_scale = GraphComponent.ComponentContext.XScale;
                    previous_y_scale = GraphComponent.ComponentContext.YScale;

                    for (int i = 0; i < EditGripsCount; i++)
                    {
                        if (RealEditGrips[i].X != int.MinValue && RealEditGrips[i].Y != int.MinValue)
                        {                            
                            EditGrips[i] = new PointF(int.MinValue, int.MinValue);
                        }
                    }
                }
            }

            // For each grip, a data position is projected to the screen unless
            // updateFromEditGripsOnly is set. A grip with no usable screen position, or a
            // non-positive scale, sets the local flag; otherwise its screen position is converted
            // to data. Once set, the flag stays set, so centring is skipped for that grip and
            // every later one, and the method returns false.
            if (visibleRect.Width > 0 && visibleRect.Height > 0)
            {
                bool grips_are_complete = false;
                for (int i = 0; i < EditGripsCount; i++)
                {
                    if (RealEditGrips[i].X != int.MinValue && RealEditGrips[i].Y != int.MinValue && !updateFromEditGripsOnly && GraphComponent.ComponentContext.XScale > 0 && GraphComponent.ComponentContext.YScale > 0)
                    {
                        EditGrips[i] = new PointF(
                            (float) get_screen_x_from_real_x(RealEditGrips[i].X),
                            (float) GraphComponent.ComponentContext.GetYUnrounded(RealEditGrips[i].Y));
                    }
                    else if (!(EditGrips[i].X != int.MinValue && EditGrips[i].Y != int.MinValue && GraphComponent.ComponentContext.XScale > 0 && GraphComponent.ComponentContext.YScale > 0))
                    {
                        grips_are_complete = true;
                    }
                    else if (EditGrips[i].X != int.MinValue && EditGrips[i].Y != int.MinValue && GraphComponent.ComponentContext.XScale > 0 && GraphComponent.ComponentContext.YScale > 0)
                    {
                        RealEditGrips[i] =
                            new PointD(
                                get_real_grip_x_from_screen_x(EditGrips[i].X),
                                GraphComponent.ComponentContext.GetValueFromY(EditGrips[i].Y));
                    }

                    // Tools that override CenterGripsByX or CenterGripsByY pin grips to the middle
                    // of the draw rectangle on that axis, keeping the other coordinate. For
                    // example, X=0 and Width=200 give x 100.
                    if (!grips_are_complete)
                    {
                        if (CenterGripsByX)
                        {
                            float x = EditGrips[i].X;
                            float y = EditGrips[i].Y;

                            EditGrips[i] = new PointF(visibleRect.X + visibleRect.Width / 2, y);
                        }

                        if (CenterGripsByY)
                        {
                            float x = EditGrips[i].X;
                            float y = EditGrips[i].Y;

                            EditGrips[i] = new PointF(x, visibleRect.Y + visibleRect.Height / 2);
                        }
                    }
                }
                return !grips_are_complete;
            }
            return false;
        }

        public override string Category
        {
            get
            {
                return "DrawingTool";
            }
        }

        public void BeforeDraw(Graphics g)
        {
        }

        public virtual void Deselect()
        {
            EndEdit();
        }

        public bool GripsAreComplete
        {
            get { return _grips_are_complete; }
        }

        /// <summary>
        /// Renamed on each read to the tool name plus ChartBrowserCategory, so the name follows
        /// later changes to either.
        /// </summary>
        private PropertyTable _properties = new PropertyTable();

        public override melretix.Windows.Forms.PropertyTable Properties
        {
            get
            {
                _properties.Name = Name + " " + ChartBrowserCategory;
                return _properties;
            }
        }

        /// <summary>
        /// Only the Graphics passed to the current Draw. It throws outside the Drawing call, and
        /// the field is null after Draw returns.
        /// </summary>
        protected Graphics Graphics
        {
            get
            {
                if (_call_reason == CallReason.Drawing)
                {
                    return _graphics;
                }
                throw new NotSupportedException("Graphics is available only on Drawing Call");
            }
        }

        /// <summary>
        /// Resyncs grips, clips to the component's draw rectangle and saves the smoothing, text and
        /// pixel-offset modes. It then runs a PropertiesChange Calculate if a property was edited,
        /// then the Drawing Calculate with antialiasing, and posts an alert if alerts are enabled
        /// and Calculate set AlertText. Any exception marks the tool invalid, and the finally block
        /// restores the modes and drops the Graphics reference either way.
        /// </summary>
        public virtual void Draw(Graphics g)
        {
            if (InvalidAnalysisTehcnique) return;
            _grips_are_complete = update_grips();
            g.SetClip(GraphComponent.DrawRectangle());
            _graphics = g;
            SmoothingMode smoothingMode = g.SmoothingMode;
            TextRenderingHint textRenderingHint = g.TextRenderingHint;
            PixelOffsetMode pixelOffsetMode = g.PixelOffsetMode;
            try
            {
                if (_property_changed)
                {
                    _call_reason = CallReason.PropertiesChange;
                    Calculate(Context);
                    _property_changed = false;
                }

                _call_reason = CallReason.Drawing;
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.PixelOffsetMode = PixelOffsetMode.HighSpeed;
                g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
                // Cleared on each pass, so only text set by this Calculate raises an alert.
                AlertText = null;

                Calculate(Context);

                if (AlertsEnabled && AlertText != null)
                {
                    MessageCenter.AddMessage(new Alert(this,
                                        AlertText,
                                        AlertProperties));
                }
            }
            catch
            {
                InvalidAnalysisTehcnique = true;
            }
            finally
            {
                g.SmoothingMode = smoothingMode;
                g.TextRenderingHint = textRenderingHint;
                g.PixelOffsetMode = pixelOffsetMode;
                _graphics = null;
            }
        }

        public virtual bool CenterGripsByX
        {
            get { return false; }
        }

        public virtual bool CenterGripsByY
        {
            get { return false; }
        }

        /// <summary>
        /// Each tool owns the GraphComponentFromDrawingTool created in internal_construct.
        /// </summary>
        public override melretix.Drawing.Charts.Components.GraphComponent GraphComponent
        {
            get { return _graph_component; }
        }

        public override int FirstRightVisibleBar
        {
            get
            {
                return _first_right_visible_bar;
            }
            set
            {
                _first_right_visible_bar = value;
            }
        }

        /// <summary>
        /// Both finders convert screen x to a value and search the underlying bar collection; they
        /// differ only in the flag passed to FindBarByX.
        /// </summary>
        protected int FindBarIndex(double x)
        {
            return
                        ((IBarCollectionModifier)
                         ((ReadOnlyBarCollectionWithLimiter) Context.Bars).UnderlyingBarCollection).
                            FindBarByX(GraphComponentContext.GetValueFromX(x), false);
        }

        protected int FindExactBarIndex(double x)
        {
            return
                        ((IBarCollectionModifier)
                         ((ReadOnlyBarCollectionWithLimiter) Context.Bars).UnderlyingBarCollection).
                            FindBarByX(GraphComponentContext.GetValueFromX(x), true);
        }

        protected bool IsVisible(Bar bar)
        {
            return IsVisible(GetBarX(bar));
        }

        /// <summary>
        /// Both edges of the draw rectangle count as visible.
        /// </summary>
        protected bool IsVisible(double x)
        {
            GraphComponentContext graphContext = GraphComponent.ComponentContext;
            if (graphContext.DrawRect.Left <= x && x <= graphContext.DrawRect.Right)
                return true;
            return false;
        }

        protected double GetBarX(Bar bar)
        {
            return GraphComponentContext.GetX(bar.X);
        }

        protected Bar GetBarByIndex(int index)
        {
            return ((ReadOnlyBarCollectionWithLimiter) Context.Bars).UnderlyingBarCollection[index];
        }

        protected melretix.Drawing.Charts.Components.GraphComponentContext GraphComponentContext
        {
            get { return GraphComponent.ComponentContext; }
        }

        protected double GetValueFromY(double y)
        {
            return GraphComponent.ComponentContext.GetValueFromY(y);
        }

        protected double GetY(double value)
        {
            return GraphComponent.ComponentContext.GetYUnrounded(value);
        }

        protected double GetX(RealtimeTrade realtimeTrade)
        {
            return GraphComponentContext.GetX(realtimeTrade.X);
        }

        protected double BottomY
        {
            get { return GraphComponent.ComponentContext.BottomY; }
        }

        protected double TopY
        {
            get { return GraphComponent.ComponentContext.TopY; }
        }

        protected double RightX
        {
            get { return GraphComponent.ComponentContext.RightX; }
        }

        protected double LeftX
        {
            get { return GraphComponent.ComponentContext.LeftX; }
        }

        /// <summary>
        /// Looks up the bar at x + 1 and returns its Time, or DateTime.MinValue when no bar is
        /// found. The double overload does the same.
        /// </summary>
        protected DateTime GetValueFromX(int x)
        {
            int index = FindBarIndex(x + 1);
            if (index >= 0)
                return GetBarByIndex(index).Time;
            return DateTime.MinValue;
        }

        protected DateTime GetValueFromX(double x)
        {
            int index = FindBarIndex(x + 1);
            if (index >= 0)
                return GetBarByIndex(index).Time;
            return DateTime.MinValue;
        }

        protected Rectangle GetDrawRect()
        {
            return GraphComponent.ComponentContext.DrawRect;
        }

        protected bool SelectionTest
        {
            get { return GraphComponent.SelectionTest; }
        }

        /// <summary>
        /// Shifts the whole tool and clears the grip selection. X moves in pixels and is re-snapped
        /// to bars. Y moves by the value difference GetValueFromY(dy) - GetValueFromY(0), which is
        /// added to each data Y, and screen Y is recomputed from the result. A zero offset returns
        /// false and moves nothing, although the selection is still cleared.
        /// </summary>
        public bool Move(PointF moveOffset)
        {
            this._selected_grip_index = -1;
            bool result = false;
            if (moveOffset.X != 0 || moveOffset.Y != 0)
            {
                double value_change = GetValueFromY(moveOffset.Y) - GetValueFromY(0);
                for (int i = 0; i < EditGrips.Count; i++)
                {
                    float newX = EditGrips[i].X + moveOffset.X;
                    double newY = RealEditGrips[i].Y + value_change;

                    RealEditGrips[i] = new PointD(get_real_grip_x_from_screen_x(newX), newY);
                    EditGrips[i] = new PointF(newX, (float)GraphComponent.ComponentContext.GetYUnrounded(newY));
                }
                result = true;
            }
            return result;
        }

        string _tool_tip_text;
        /// <summary>
        /// Reading runs Calculate with the ToolTip reason, which lets the subclass set this
        /// property. It then returns "Name (cluster: bars [exchange])", a newline, and the stored
        /// text or nothing.
        /// </summary>
        public string ToolTipText
        {
            get
            {
                _call_reason = CallReason.ToolTip;
                try
                {
                    Calculate(Context);
                }
                catch
                {
                    InvalidAnalysisTehcnique = true;
                }
                string result = string.Format("{0} ({1}: {2} [{3}])", Name, AnalysisClusterNumber, Context.Bars,
                                              Context.Bars.Instrument.Exchange.Abbreviation);

                result += "\n" + (_tool_tip_text != null ? _tool_tip_text : "");

                return result;
            }
            set { _tool_tip_text = value; }
        }

        /// <summary>
        /// max maps to the top row and min to the bottom row. Values in between use floor((max -
        /// value) / (max - min) * Height). Example: Height 100, range 0..10, value 2.5 gives row 75.
        /// </summary>
        protected Color GetTemperatureColor(double value, double min, double max)
        {
            int y = 0;
            if (value >= max) y = 0;
            else if (value <= min) y = temperature_scale.Height - 1;
            else y = (int)Math.Floor((max - value) / (max - min) * temperature_scale.Height);
            // Only column 0 is sampled, so the colour depends on the row alone.
            return temperature_scale.GetPixel(0, y);
        }

        /// <summary>
        /// Reads a manifest resource from the given type's assembly. When makeTransparent is set,
        /// the colour at transparentPixel becomes transparent; internal_construct passes false.
        /// </summary>
        private Bitmap LoadBitmap(Type assemblyType, string imageName, bool makeTransparent, Point transparentPixel)
        {
            Assembly myAssembly = Assembly.GetAssembly(assemblyType);
            Stream myStream = myAssembly.GetManifestResourceStream(imageName);
            Bitmap result = new Bitmap(myStream);
            if (makeTransparent)
            {
                Color temp = result.GetPixel(transparentPixel.X, transparentPixel.Y);
                result.MakeTransparent(temp);
            }
            return result;
        }

        /// <summary>
        /// A grip is valid when its index is within the list and neither screen coordinate is the
        /// int.MinValue marker.
        /// </summary>
        protected bool IsValidGrip(int gripIndex)
        {
            if (gripIndex < EditGrips.Count)
            {
                PointF vg_gr_point = EditGrips[gripIndex];
                return vg_gr_point.X != int.MinValue && EditGrips[gripIndex].Y != int.MinValue;
            }
            return false;
        }

        /// <summary>
        /// Writes or reads only the RealEditGrip elements for EditGripsCount grips, without the
        /// EditGrips wrapper or the stored count that SerializeEditGrips adds.
        /// </summary>
        void IDrawingToolModifier.SerializeEditGrips(Serializer serializer)
        {
            SerializeEditGripsInternal(serializer, EditGripsCount);
        }
    }
}
