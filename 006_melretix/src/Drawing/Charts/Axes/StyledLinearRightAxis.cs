/*
 * Draws a vertical chart axis in a strip on the right edge of the plot. AdjustLayout carves that
 * strip out of the drawing rectangle, AdjustYRanges picks the tick step and the pixels-per-unit
 * scale, BeforeDraw walks the value range to build tick positions and label texts, and Draw paints
 * the axis line, ticks and labels. Painting goes through GDI+ Graphics, or through native GDI
 * handles when Fast is set; those handles are cached and rebuilt only after Fast or a pen, font or
 * color property changes. BeforeDraw must run before each Draw, because Draw discards the label
 * list when it finishes.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using melretix.Drawing.Charts.Components;
using melretix.Serialization;

namespace melretix.Drawing.Charts.Axes
{
    [CustomSerializable("{E36514F6-11C8-4f9a-B601-BE144D59A4D5}")]
    public class StyledLinearRightAxis : LinearRightAxis, ICustomSerializable
    {
        /// <summary>
        /// Set once the context-based default colors have been applied, or at once by the loading
        /// constructor, so loaded colors are not overwritten later.
        /// </summary>
        private bool _default_colors_are_initialized = false;
        /// <summary>
        /// Default style shared by the normal constructors; the loading constructor skips it and
        /// takes these values from the serializer instead.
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
        /// <summary>
        /// Rounds each grid value and formats its label; BeforeDraw places a tick at the rounded
        /// value, so the tick sits where its text says.
        /// </summary>
        public AxisLabelFormatter LabelFormatter = new SimpleAxisLabelFormatter("0.####");

        /// <summary>
        /// Divides the step computed in AdjustYRanges; a value of 2, for example, halves the step
        /// and doubles the candidate ticks.
        /// </summary>
        public double ScaleDivisionDivider = 1;

        public StyledLinearRightAxis()
        {
            InternalConstruct();
        }
        public StyledLinearRightAxis(GraphComponent aggComponent)
            : base(aggComponent)
        {
            InternalConstruct();
        }
        /// <summary>
        /// Releases the native GDI handles if they were created in fast mode.
        /// </summary>
        ~StyledLinearRightAxis()
        {
            delete_gdi_objects();
        }
        /// <summary>
        /// On a dark background the axis line turns red and the labels white; otherwise both are
        /// black.
        /// </summary>
        private void initialize_colors()
        {
            if (this.ComponentContext != null)
            {
                LineColor = this.ComponentContext.IsDarkBackground ? Color.Red : Color.Black;
                LabelColor = this.ComponentContext.IsDarkBackground ? Color.White : Color.Black;
            }
        }
        /// <summary>
        /// Runs the color defaults only for the first non-null context, so later context changes
        /// keep whatever colors were set.
        /// </summary>
        protected override void OnContextChanged()
        {
            if (!_default_colors_are_initialized && this.ComponentContext != null)
            {
                initialize_colors();
                _default_colors_are_initialized = true;
            }
        }
        #region Gdi Drawing
        /// <summary>
        /// Raised by the Fast setter and by the pen, font and color setters; Draw then rebuilds the
        /// cached objects before painting.
        /// </summary>
        private bool _recache_gdi_objects = true;
        private Pen axis_line_pen;
        private SolidBrush strBrush;

        private GdiHandle gdi_axis_line_pen;
        private GdiHandle gdi_label_font;
        private GdiHandle gdi_back_brush;

        /// <summary>
        /// The managed pen and brush are always rebuilt, but native handles only when a GdiGraphics
        /// exists, that is in fast mode; this is why changing Fast forces a rebuild.
        /// </summary>
        private void cache_gdi_objects(GdiGraphics gdi)
        {
            axis_line_pen = new Pen(LineColor, LineWidth);
            strBrush = new SolidBrush(LabelColor);

            if (gdi != null)
            {
                gdi_axis_line_pen = GdiGraphics.CreatePen(axis_line_pen);
                gdi_label_font = GdiGraphics.CreateFont(LabelFont);
                gdi_back_brush = GdiGraphics.CreateSolidBrush(this.ComponentContext.BackColor);
            }
        }
        /// <summary>
        /// The three handles are created together, so the pen handle alone serves to check whether
        /// any exist.
        /// </summary>
        private void delete_gdi_objects()
        {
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
        //======================================================
        //			OnDraw
        //======================================================
        private class Label
        {
            public int Y;
            public string Text;
        }
        private List<Label> _labels;
        /// <summary>
        /// When set, the axis line spans the whole component rectangle and AdjustYRanges scales by
        /// its height instead of by the plot's draw rectangle.
        /// </summary>
        public bool WindowTopAligned = false;

        public override void BeforeDraw(Graphics g)
        {
            // Built anew on each pass, before any early return, so Draw always finds a list after
            // BeforeDraw.
            _labels = new List<Label>();

            base.BeforeDraw(g);

            Rectangle componentRect = this.ComponentRectangle;
            GraphComponentContext context = this.ComponentContext;
            if (context == null)
            {
                return;
            }

            bool fast = this.Fast;
            GdiGraphics gdi = null;
            try
            {
                if (fast)
                {
                    gdi = new GdiGraphics(g);
                }

                double maxY = context.MaxY;
                double minY = context.MinY;
                // Ticks are built only after AdjustYRanges has set a non-zero scale and a positive
                // step.
                if(this.Scales.YScale!=0 && this.Division>0)
                {
                    bool found_zero = false;
                    // Pixel y of the zero tick; int.MaxValue until zero has been placed.
                    int zeroGridY = int.MaxValue;
                    this.GridTicks.Clear();
                    // Pixel y of the last accepted tick; a new tick is accepted only if its y plus
                    // its text height is still below this, so labels never overlap the previous
                    // one.
                    int deltaY = int.MaxValue;
                    double gridY = minY;
                    while (gridY <= maxY)
                    {
                        double saveGridY = 0;
                        bool atZero = false;
                        // When a step would jump across zero, this pass is used to place a tick
                        // exactly at 0 first. For minY -2.5 and Division 1 the values visited are
                        // -2.5, -1.5, 0, -0.5, 0.5, 1.5 and so on.
                        if (!found_zero && gridY < 0 && gridY + Division > 0)
                        {
                            saveGridY = gridY;
                            gridY = 0;
                            found_zero = true;
                            atZero = true;
                        }

                        double dispGridY = LabelFormatter.GetRoundedValue(gridY);
                        int ypos = (int)context.GetY(dispGridY);
                        string strValue = LabelFormatter.ValueToString(dispGridY);

                        System.Drawing.SizeF measureSize = fast ? (SizeF)gdi.MeasureString(strValue) : g.MeasureString(strValue, LabelFont);
                        float strHeight = measureSize.Height;
                        // Skips a tick whose label would overlap the zero label. With the zero
                        // tick at y 200 and a text height of 14, a tick at y 190 is dropped, since
                        // 204 is not below 200 and 176 is not above it.
                        if (ypos + strHeight < zeroGridY ||
                            ypos - strHeight > zeroGridY ||
                            zeroGridY == int.MaxValue)
                        {
                            if (ypos + strHeight < deltaY)
                            {
                                this.GridTicks.Add(new GridTick(ypos));
                                this._labels.Add(new Label { Y = ypos, Text = strValue });

                                deltaY = ypos;
                            }
                        }
                        // After the zero pass, the walk resumes at the value that was replaced;
                        // the subtraction cancels the step added below.
                        if (atZero)
                        {
                            zeroGridY = ypos;
                            gridY = saveGridY - Division;
                        }
                        gridY += Division;
                    }
                }
            }
            finally
            {
                // Only fast mode creates a GdiGraphics, so only then is there one to dispose.
                if (fast) gdi.Dispose();
            }
        }
        public override void Draw(Graphics g)
        {
            Rectangle componentRect = this.ComponentRectangle;
            GraphComponentContext context = this.ComponentContext;
            if (context == null)
            {
                return;
            }
            bool fast = this.Fast;
            GdiGraphics gdi = null;
            try
            {
                if (fast)
                {
                    gdi = new GdiGraphics(g);
                }

                // Old handles are released before new ones are made, so restyling does not leak
                // native objects.
                if (this._recache_gdi_objects)
                {
                    delete_gdi_objects();
                    cache_gdi_objects(gdi);
                    this._recache_gdi_objects = false;
                }

                if (fast)
                {
                    // In fast mode the cached pen and font must be selected into the device before
                    // any line or text call.
                    gdi.SelectObject(gdi_axis_line_pen);
                    gdi.SelectObject(gdi_label_font);
                    gdi.SetTextColor(LabelColor);
                }

                if (!this.WindowTopAligned)
                {
                    //draw axis line
                    if (fast)
                    {
                        gdi.DrawLine(componentRect.Left, context.DrawRect.Top, componentRect.Left, context.DrawRect.Bottom);
                    }
                    else
                    {
                        g.DrawLine(axis_line_pen, componentRect.Left, context.DrawRect.Top, componentRect.Left, context.DrawRect.Bottom);
                    }
                }
                else
                {
                    if (fast)
                    {
                        gdi.DrawLine(componentRect.Left, componentRect.Top, componentRect.Left, componentRect.Bottom);
                    }
                    else
                    {
                        g.DrawLine(axis_line_pen, componentRect.Left, componentRect.Top, componentRect.Left, componentRect.Bottom);
                    }
                }

                // Each tick is drawn from the axis line rightward by TickSize, with its text after
                // a further TickToLabelSpace, centered on the tick: for Y 100 and a text height of
                // 14 the text top is at 93.
                for (int gi = 0; gi < this._labels.Count; ++gi)
                {
                    Label label = this._labels[gi];
                    SizeF measureSize = fast ? (SizeF)gdi.MeasureString(label.Text) : g.MeasureString(label.Text, LabelFont);
                    if (fast)
                    {
                        gdi.DrawLine(componentRect.Left, label.Y, componentRect.Left + TickSize, label.Y);
                    }
                    else
                    {
                        g.DrawLine(axis_line_pen, componentRect.Left, label.Y, componentRect.Left + TickSize - 1, label.Y);
                    }

                    if (fast)
                    {
                        gdi.DrawString(label.Text, componentRect.Left + TickSize + TickToLabelSpace, (int)(label.Y - (measureSize.Height / 2)));
                    }
                    else
                    {
                        g.DrawString(label.Text, LabelFont, strBrush, componentRect.Left + TickSize + TickToLabelSpace - 2, (int)(label.Y - measureSize.Height / 2));
                    }
                }
            }
            finally
            {
                // Clearing the list here means Draw cannot reuse stale ticks; the next Draw needs
                // a fresh BeforeDraw.
                this._labels = null;
                if (fast) gdi.Dispose();
            }
        }
        #endregion
        public override void AdjustYRanges(Graphics g)
        {
            GraphComponentContext context = this.ComponentContext;
            if (context != null)
            {
                string strUpperVertRange = string.Format("{0}", context.MaxY);
                string strLowerVertRange = string.Format("{0}", context.MinY);

                System.Drawing.SizeF yUpperSize = g.MeasureString(strUpperVertRange, LabelFont);
                System.Drawing.SizeF yLowerSize = g.MeasureString(strLowerVertRange, LabelFont);

                // Space one label needs: the taller of the max and min value texts plus
                // LabelSpacing, rounded up. Heights of 13.8 with a spacing of 4 give 18 pixels.
                int gridLableHeight = (int)Math.Ceiling(yUpperSize.Height > yLowerSize.Height ? yUpperSize.Height + LabelSpacing : yLowerSize.Height + LabelSpacing);

                int length = this.WindowTopAligned ? this.ComponentRectangle.Height : context.DrawRect.Height;
                this.Division = AxisScale.CalculateAxisDivision(context.MaxY, context.MinY, length, gridLableHeight) / ScaleDivisionDivider;
                // Pixels per value unit: for a 300-pixel length and a range of 0 to 10 this is 30.
                this.Scales.YScale = length / (context.MaxY - context.MinY);
            }
        }

        //======================================================
        //			ArrangeComponent
        //======================================================
        public override void AdjustLayout(ref Rectangle drawRect)
        {
            // Takes AxisWidth pixels off the right of drawRect. For X 0, width 500 and AxisWidth
            // 60, the axis gets X 440 and width 60, and the plot keeps width 440.
            Rectangle axisRect = drawRect;
            axisRect.X = drawRect.Right - this.AxisWidth;
            axisRect.Width = this.AxisWidth;
            drawRect = new Rectangle(drawRect.Left, drawRect.Top, drawRect.Width - axisRect.Width, drawRect.Height);

            this.ComponentRectangle = axisRect;
        }

        #region XML
        /// <summary>
        /// Loading constructor: marks the colors as initialized so the first context change does
        /// not replace the loaded colors with the defaults.
        /// </summary>
        public StyledLinearRightAxis(Serializer serializer)
        {
            this._default_colors_are_initialized = true;
            Serialize(serializer);
        }
        /// <summary>
        /// Each property is passed in and assigned back, so one method writes the current values
        /// when saving and reads stored ones when loading.
        /// </summary>
        public virtual void Serialize(Serializer serializer)
        {
            serializer.StartElement("StyledLinearRightAxis");
            {
                this.AxisWidth = serializer.DataElement("AxisWidth", this.AxisWidth);
                this.LineWidth = serializer.DataElement("LineWidth", this.LineWidth);
                this.LineColor = serializer.DataElement("LineColor", this.LineColor);
                this.LabelFont = serializer.DataElement("LabelFont", this.LabelFont);
                this.LabelSpacing = serializer.DataElement("LabelSpacing", this.LabelSpacing);
                this.LabelColor = serializer.DataElement("LabelColor", this.LabelColor);
                this.TickSize = serializer.DataElement("TickSize", this.TickSize);
                this.TickToLabelSpace = serializer.DataElement("TickToLabelSpace", this.TickToLabelSpace);
            }
            serializer.EndElement();
        }
        #endregion
        /// <summary>
        /// Native handles depend on the mode, so switching it forces Draw to rebuild them.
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
                this._recache_gdi_objects = true;
            }
        }
        #region Properties
        private int _AxisWidth;
        private int _LineWidth;
        private Color _LineColor;
        private Font _LabelFont;
        private Color _LabelColor;
        private int _LabelSpacing;
        private int _TickSize;
        private int _TickToLabelSpace;
        /// <summary>
        /// AxisWidth, LabelSpacing, TickSize and TickToLabelSpace are read at layout or draw time,
        /// so unlike the pen, font and color setters they do not force a handle rebuild.
        /// </summary>
        public virtual int AxisWidth
        {
            get
            {
                return _AxisWidth;
            }
            set
            {
                _AxisWidth = value;
            }
        }
        public virtual int LineWidth
        {
            get
            {
                return _LineWidth;
            }
            set
            {
                _LineWidth = value;
                _recache_gdi_objects = true;
            }
        }
        public virtual Color LineColor
        {
            get
            {
                return _LineColor;
            }
            set
            {
                _LineColor = value;
                _recache_gdi_objects = true;
            }
        }
        public virtual Font LabelFont
        {
            get
            {
                return _LabelFont;
            }
            set
            {
                _LabelFont = value;
                _recache_gdi_objects = true;
            }
        }
        public virtual Color LabelColor
        {
            get
            {
                return _LabelColor;
            }
            set
            {
                _LabelColor = value;
                _recache_gdi_objects = true;
            }
        }
        public virtual int LabelSpacing
        {
            get
            {
                return _LabelSpacing;
            }
            set
            {
                _LabelSpacing = value;
            }
        }
        public virtual int TickSize
        {
            get
            {
                return _TickSize;
            }
            set
            {
                _TickSize = value;
            }
        }
        public virtual int TickToLabelSpace
        {
            get
            {
                return _TickToLabelSpace;
            }
            set
            {
                _TickToLabelSpace = value;
            }
        }
        #endregion
    }
}
