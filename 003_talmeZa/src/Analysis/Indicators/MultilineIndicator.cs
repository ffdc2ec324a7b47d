/*
 * Base for indicators that draw several lines per bar. After a subclass's Calculate runs,
 * PerformAddNewValue appends the values in Plot to a per-bar history and PerformUpdateValue
 * overwrites an earlier entry; both first fill NaN values and missing plots from stored values.
 * The history reaches the MultiLineMultiColorGraph through a read-only limiting wrapper that
 * Initialize creates, and FirstRightVisibleBar moves that wrapper's limit. Per-plot style comes
 * from InitialPlotsSettings, which create_properties turns into editable properties tied to
 * validators on each PlotDescription. Constructors run internal_construct, InitializePlotsSettings
 * and create_properties in that order, and the serializer constructor leaves the last two to
 * Serialize on load.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using melretix.Collections.Generic;
using melretix.Drawing.Charts.Components;
using melretix.Drawing.Charts.Axes;
using melretix.Drawing.Charts.Components.Collections;
using melretix.Drawing.Charts.Axes.Collections;
using melretix.Windows.Forms;
using melretix.Serialization;
using talmeZa.Messages;
using talmeZa.Messages.Alerts;
using talmeZa.Analysis.Indicators.Collections;

namespace talmeZa.Analysis.Indicators
{
    public abstract class MultilineIndicator : Indicator, ICustomSerializable, IMultilineIndicatorModifier
    {
        /// <summary>
        /// Per-bar plot history, oldest first: the entry at Count - 1 is the latest bar and Count -
        /// 1 - barsBack is barsBack bars earlier. Only entries holding at least one value are
        /// stored.
        /// </summary>
        private ColorValueCollectionCollection _plot_data = new ColorValueCollectionCollection(); 

        ColorValueCollectionCollection IMultilineIndicatorModifier.PlotData
        {
            get { return _plot_data; }
        }
        /// <summary>
        /// Serialize replaces this instance on load; GraphComponent and Properties read the field
        /// each time and so follow the loaded graph.
        /// </summary>
        private MultiLineMultiColorGraph MultiLineMultiColorGraph = new MultiLineMultiColorGraph();
        /// <summary>
        /// Shared with the graph by internal_construct; entry i describes plot i, and its count
        /// caps how many values Plot may hold.
        /// </summary>
        protected PlotDescriptionCollection InitialPlotsSettings = new PlotDescriptionCollection();
        /// <summary>
        /// Values for the bar being processed, read right after Calculate; holding more values than
        /// InitialPlotsSettings has entries makes both perform methods throw.
        /// </summary>
        protected BarXColorValueCollection Plot;

        /// <summary>
        /// Null until Initialize runs.
        /// </summary>
        private ReadOnlyColorValueCollectionCollectionWithLimiter _read_only_plot_data;
        /// <summary>
        /// One highlight per plot, grown on demand and reused across GetUpdateValues calls.
        /// </summary>
        private AxisHighlightCollection _updates;

        public override GraphComponent GraphComponent
        {
            get
            {
                return MultiLineMultiColorGraph;
            }
        }

        /// <summary>
        /// Adds five properties per plot (color, width, dash style, show update, type), each seeded
        /// from its PlotDescription, wired to that description's validator and listed in
        /// InternalPropertyNames. Names differ only by trailing spaces: plot 0 gets "Color " and
        /// plot 1 gets "Color  ", so the same label repeats for each plot yet every key stays
        /// distinct. The third argument names the plot, for example "Fast(Plot0)" for a plot named
        /// Fast.
        /// </summary>
        private void create_properties()
        {
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < InitialPlotsSettings.Count; i++)
            {
                // Grows by one space per plot; SynchronizeProperties builds the suffix the same
                // way, and the two must match to find these entries.
                sb.Append(" ");
                string app = sb.ToString();
                PlotDescription pd = InitialPlotsSettings[i];
                string pd_name   = pd.Name;
                string color_str = "Color" + app;

                Properties.Properties.Add(new PropertySpec
                                               (color_str,
                                                typeof(Color),
                                                pd_name + "(Plot" + i + ")"));
                Properties.Properties[color_str].Validate += new PropertySpecValidateEventHandler(pd.MultilineIndicator_LineColor_Validate);
                Properties[color_str] = pd.LineColor;
                InternalPropertyNames.Add(color_str);

                string width_str = "Width" + app;
                Properties.Properties.Add(new PropertySpec
                                               (width_str,
                                                typeof(int),
                                                pd_name + "(Plot" + i + ")"));
                Properties.Properties[width_str].Validate += new PropertySpecValidateEventHandler(pd.MultilineIndicator_LineWidth_Validate);
                Properties[width_str] = pd.LineWidth;
                InternalPropertyNames.Add(width_str);

                string dash_style_str = "Dash Style" + app;
                Properties.Properties.Add(new PropertySpec
                                               (dash_style_str,
                                                typeof(DashStyles),
                                                pd_name + "(Plot" + i + ")"));
                Properties.Properties[dash_style_str].Validate += new PropertySpecValidateEventHandler(pd.MultilineIndicator_DashStyle_Validate);
                Properties[dash_style_str] = pd.DashStyle;
                InternalPropertyNames.Add(dash_style_str);

                string show_update_str = "Show Update" + app;
                Properties.Properties.Add(new PropertySpec
                                               (show_update_str,
                                                typeof(YesNoEnum),
                                                pd_name + "(Plot" + i + ")"));
                Properties.Properties[show_update_str].Validate += new PropertySpecValidateEventHandler(pd.MultilineIndicator_ShowUpdate_Validate);
                Properties[show_update_str] = pd.ShowUpdate;
                InternalPropertyNames.Add(show_update_str);

                string type_str = "Type" + app;
                Properties.Properties.Add(new PropertySpec
                                               (type_str,
                                                typeof(PlotType),
                                                pd_name + "(Plot" + i + ")"));
                Properties.Properties[type_str].Validate += new PropertySpecValidateEventHandler(pd.MultilineIndicator_Type_Validate);
                Properties[type_str] = pd.PlotType;
                InternalPropertyNames.Add(type_str);
            }
        }


        /// <summary>
        /// Calls every plot's five validators with the table's current values and a null first
        /// argument, so each PlotDescription handler sees what the table holds now. Property names
        /// are rebuilt exactly as create_properties made them.
        /// </summary>
        protected override void SynchronizeProperties()
        {
            base.SynchronizeProperties();

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < InitialPlotsSettings.Count; i++)
            {
                sb.Append(" ");
                string app = sb.ToString();
                PlotDescription pd = InitialPlotsSettings[i];
                string pd_name = pd.Name;
                string property_name;

                property_name   = "Color" + app;

                pd.MultilineIndicator_LineColor_Validate(this, new PropertySpecValidateEventArgs(null, Properties[property_name]));
                
                property_name = "Width" + app;
                pd.MultilineIndicator_LineWidth_Validate(this, new PropertySpecValidateEventArgs(null, Properties[property_name]));

                property_name = "Dash Style" + app;
                pd.MultilineIndicator_DashStyle_Validate(this, new PropertySpecValidateEventArgs(null, Properties[property_name]));

                property_name = "Show Update" + app;
                pd.MultilineIndicator_ShowUpdate_Validate(this, new PropertySpecValidateEventArgs(null, Properties[property_name]));

                property_name = "Type" + app;
                pd.MultilineIndicator_Type_Validate(this, new PropertySpecValidateEventArgs(null, Properties[property_name]));
            }
        }

        /// <summary>
        /// Runs in every constructor: gives the graph the settings collection that
        /// InitializePlotsSettings fills later, and creates the highlight collection.
        /// </summary>
        void internal_construct()
        {
            MultiLineMultiColorGraph.InitialPlotsSettings = InitialPlotsSettings;

            _updates = new AxisHighlightCollection();

 
        }

        /// <summary>
        /// The graph only ever sees this read-only view of the history, and FirstRightVisibleBar
        /// adjusts the view's CurrentValueLimiter.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            _read_only_plot_data = new ReadOnlyColorValueCollectionCollectionWithLimiter(_plot_data);
            MultiLineMultiColorGraph.DataPoints = _read_only_plot_data;
        }

        /// <summary>
        /// Subclasses add their PlotDescriptions here. It is called from the base constructors
        /// before create_properties, so it runs before any derived constructor body and cannot rely
        /// on fields assigned there.
        /// </summary>
        protected virtual void InitializePlotsSettings()
        {
        }

        protected MultilineIndicator()
        {
            internal_construct();
            InitializePlotsSettings();
            create_properties();
        }


        /// <summary>
        /// Also copies the context's default scaling and user-defined Y limits onto the graph,
        /// which the parameterless constructor leaves at the graph's own values.
        /// </summary>
        protected MultilineIndicator(AnalysisContext context): base(context)
        {
            internal_construct();  
            InitializePlotsSettings();
            create_properties();

            MultiLineMultiColorGraph.ScaleType = Context.DefaultScaling;
            MultiLineMultiColorGraph.MaxYScale = Context.UserDefinedMaxY;
            MultiLineMultiColorGraph.MinYScale = Context.UserDefinedMinY;
        }

        /// <summary>
        /// Builds no plot settings or properties; Serialize creates them on load when none exist.
        /// </summary>
        public MultilineIndicator(Serializer serializer)
            : base(serializer)
        {
            internal_construct();
        }

        /// <summary>
        /// Reads or writes the base data and the graph inside a MultilineIndicator element.
        /// ExplicitDataElement returns the graph to use, and on load that graph replaces the
        /// current one.
        /// </summary>
        public override void Serialize(Serializer serializer)
        {
            serializer.ExplicitStartElement("MultilineIndicator");
            base.Serialize(serializer);
            
            MultiLineMultiColorGraph replaced = MultiLineMultiColorGraph;
            MultiLineMultiColorGraph = (MultiLineMultiColorGraph)serializer.ExplicitDataElement
                                                ("MultiLineMultiColorGraph", MultiLineMultiColorGraph);
            serializer.EndElement();

            // The plots and their properties exist already when the default constructor ran; the
            // stored graph draws those plots.
            if (serializer.Loading)
            {
                // After the serializer constructor nothing has filled the settings yet. Building
                // them here, after the loaded graph is in place, puts the new properties into the
                // loaded graph's table.
                if (InitialPlotsSettings.Count == 0)
                {
                    InitializePlotsSettings();
                    create_properties();
                }
                MultiLineMultiColorGraph.InitialPlotsSettings = InitialPlotsSettings;
                // The previous graph is passed on because Properties now reads the loaded graph's
                // table, not the old one.
                TakeOverProperties(replaced);
            }
        }
        
        /// <summary>
        /// Returns the graph's own table and renames it on every read to the indicator name plus
        /// its chart-browser category.
        /// </summary>
        public override PropertyTable Properties
        {
            get
            {
                PropertyTable table= MultiLineMultiColorGraph.Properties;
                table.Name = Name + " " + ChartBrowserCategory;
                return table;
            }
        }

        public override void Reset()
        {
            base.Reset();
            _plot_data.Clear();
            _reset_update_value();
        }


        /// <summary>
        /// The two alert paths share the same conditions: last bar, alerts enabled and intrabar
        /// alerts off. In real time the alert is raised before Calculate from the AlertText left by
        /// the previous calculation; otherwise it is raised after Calculate from the new text.
        /// </summary>
        public override void PerformAddNewValue(AnalysisTechniqueContext context)
        {
            bool last_bar = Context.Bars.ContainsLastBar;
            bool real_time = Context.Bars.RealTime;

            if (real_time && AlertText != null)
            {
                if (last_bar && AlertsEnabled && !GenerateAlertsIntrabar)
                {
                    MessageCenter.AddMessage(new Alert(this, AlertText, AlertProperties));
                }
            }

            AlertText = null;
            Calculate(context);

            // Value i of Plot belongs to setting i, so having more values than settings is an
            // error.
            if (Plot.Count > InitialPlotsSettings.Count)
            {
                throw new ApplicationException
                    ("MultiLine Indicator doesn't contain " + Plot.Count + " plots.");
            }

            // Set any blank values to be the value of whatever
            // is in most recent history.
            if (_plot_data.Count > 0)
            {
                // Example: a previous entry of [10, 20] with a new Plot of [NaN] gives [10] after
                // the loop and [10, 20] after the padding below. A new Plot of [5] gives [5, 20].
                ColorValueCollection p = _plot_data[_plot_data.Count - 1];
                ColorValue new_value, value;
                for (int i = 0; i < Plot.Count && i < p.Count; i++)
                {
                    new_value = Plot[i];
                    value = p[i]; 
                    if (double.IsNaN(new_value.Value))
                        new_value.Value = value.Value;
                }
                // Padding copies the previous entry's remaining plots, so a new entry never has
                // fewer values than the one before it.
                while (Plot.Count < p.Count)
                {
                    Plot.Add(new ColorValue(p[Plot.Count]));
                }
            }

            // Because of the padding, Plot can be empty here only while the history is empty; in
            // that case this bar gets no entry.
            if ((Plot.Count > 0))
            {
                Plot.Bar = Context.Bars[0];
                _plot_data.Add(Plot);
            }

            if (!real_time && AlertText != null)
            {
                if (last_bar && AlertsEnabled && !GenerateAlertsIntrabar)
                {
                    MessageCenter.AddMessage(new Alert(this, AlertText, AlertProperties));
                }
            }
        }

        /// <summary>
        /// Replaces the entry barsBack bars from the end instead of appending one; barsBack 0 is
        /// the latest entry. Example: with 5 entries and barsBack 2, index 2 is recalculated, while
        /// barsBack 5 or more throws.
        /// </summary>
        public override void PerformUpdateValue(AnalysisTechniqueContext context, int barsBack)
        {
            if (_plot_data.Count > barsBack)
            {
                AlertText = null;
                Calculate(context);
                Plot.Bar = Context.Bars[barsBack];

                if (Plot.Count > InitialPlotsSettings.Count)
                {
                    throw new ApplicationException
                        ("MultiLine Indicator doesn't contain " + Plot.Count + " plots.");
                }

                // Set any blank values to be the value of whatever
                // is in most recent history.
                if (_plot_data.Count > barsBack)
                {
                    // Element _plot_data.Count - 1 - barsBack is the most recent history.
                    // This value should already exist.
                    ColorValueCollection p = _plot_data[_plot_data.Count - 1 - barsBack];
                    // Here the blanks are filled from the entry being replaced, not from the bar
                    // before it.
                    ColorValue new_value;
                    for (int i = 0; i < Plot.Count && i < p.Count; i++)
                    {
                        new_value = Plot[i];
                        if (double.IsNaN(new_value.Value))
                            new_value.Value = p[i].Value;
                    }
                    while (Plot.Count < p.Count)
                    {
                        Plot.Add(new ColorValue(p[Plot.Count]));
                    }
                }

                if (Plot.Count > 0)
                {
                    _plot_data[_plot_data.Count - 1 - barsBack] = Plot;
                }
            }
            else
                throw new ApplicationException("Can't update value, that does not exist");
    
            // Intrabar alerts fire only from here: only for barsBack 0, with alerts enabled and
            // the last bar present.
            if(AlertText != null && barsBack == 0 && AlertsEnabled &&
                    GenerateAlertsIntrabar && Context.Bars.ContainsLastBar)
            {
                MessageCenter.AddMessage(new Alert(this, AlertText, AlertProperties));
            }

        }

 

        /// <summary>
        /// Example: with RealCount 100 and no displacement, setting 90 gives 100 - 90 - 1 = 9,
        /// reduced by one to 8, and the getter then returns 100 - 8 - 1 = 91. A positive
        /// LineDisplace is subtracted as well, and any limit outside 0..RealCount becomes 0.
        /// </summary>
        public override int FirstRightVisibleBar
        {
            get
            {
                return _read_only_plot_data.RealCount - _read_only_plot_data.CurrentValueLimiter - 1;
            }
            set
            {
                int line_displace = MultiLineMultiColorGraph.LineDisplace;

                int new_limit = line_displace > 0 ? _read_only_plot_data.RealCount - value
                                                        - 1 - line_displace
                  : _read_only_plot_data.RealCount - value - 1;

                if (new_limit > 0)     // -1 added to show one existing value
                    new_limit--;

                if (new_limit >= 0 && new_limit <= _read_only_plot_data.RealCount)
                    _read_only_plot_data.CurrentValueLimiter = new_limit;
                else
                    _read_only_plot_data.CurrentValueLimiter = 0;
            }
        }

        /// <summary>
        /// Grows _updates to one entry per plot and never shrinks it, then refreshes each entry.
        /// The name is always set; value and enabled flag are set only for non-NaN values, so a NaN
        /// plot keeps its previous highlight. The colour is the value's own unless it is empty,
        /// otherwise the plot's line colour, and a new brush is made only when that colour changed
        /// and is not empty.
        /// </summary>
        private void _update_update_value()
        {
            while (_updates.Count < Plot.Count)
            {
                _updates.Add(AxisHighlight.EmptyValue);
            }

            Color c;
            ColorValue plot;
            PlotDescription plot_descr;
            for(int i = 0; i < Plot.Count; i++)
            {
                plot_descr = InitialPlotsSettings[i];
                plot       = Plot[i];
                _updates[i].Name = plot_descr.Name;
                if (!double.IsNaN(plot.Value))
                {
                    _updates[i].Value = plot.Value;
                    _updates[i].Enabled = plot_descr.ShowUpdate == YesNoEnum.Yes;
                    c = plot.Color != Color.Empty ? plot.Color
                                                  : plot_descr.LineColor;
                    if (_updates[i].Brush == null || _updates[i].Brush.Color != c)
                    {
                        if (!c.IsEmpty)
                            _updates[i].Brush = new SolidBrush(c);
                    }
                }
            }
        }

        private void _reset_update_value()
        {
            _updates.Clear();
        }

        /// <summary>
        /// Returns the same collection on every call, updated in place, and only refreshed once
        /// Plot exists.
        /// </summary>
        public override AxisHighlightCollection GetUpdateValues()
        {
            if (MultiLineMultiColorGraph != null && Plot != null)
            {
                _update_update_value();
            }

            return _updates;
        }

        /// <summary>
        /// Finds the stored entry for a bar by X, relying on entries being in ascending X. An exact
        /// match returns that entry, an X strictly between the first and last returns the nearest
        /// earlier entry, and an X outside the range gives null. Example: with X values 10, 20, 30,
        /// 40 and a bar X of 25, middle 1 (20 &lt; 25) sets low to 1, middle 2 (30 &gt; 25) sets
        /// high to 2, the loop stops and entry 1 is used.
        /// </summary>
        public override AxisHighlightCollection GetUpdateValues(talmeZa.Data.Bar bar)
        {
            AxisHighlightCollection highlights = null;

            if (_read_only_plot_data != null && _read_only_plot_data.Count > 0)
            {
                ColorValueCollection values = null;
                int low = 0;
                int high = _read_only_plot_data.Count - 1;
                double low_value = _read_only_plot_data[low].X;
                double high_value = _read_only_plot_data[high].X;

                double search_value = bar.X;
                if ((search_value > _read_only_plot_data[low].X) && (search_value < _read_only_plot_data[high].X))
                {
                    // Our value lies inside of the collection.
                    // Binary search.
                    while ((high - low) > 1)
                    {
                        int middle = (high + low) / 2;
                        double middle_value = _read_only_plot_data[middle].X;

                        if (middle_value < search_value)
                        {
                            low = middle;
                            low_value = _read_only_plot_data[middle].X;
                        }
                        else if (middle_value > search_value)
                        {
                            high = middle;
                            high_value = _read_only_plot_data[middle].X;
                        }
                        else
                        {
                            // On an exact hit, setting low and high equal ends the loop with low
                            // on the match.
                            low = high = middle;
                        }
                    }
                    values = _read_only_plot_data[low];

                }
                else if (search_value == _read_only_plot_data[low].X)
                {
                    values = _read_only_plot_data[low];
                }
                else if (search_value == _read_only_plot_data[high].X)
                {
                    values = _read_only_plot_data[high];
                }

                if (values != null)
                {
                    // Built fresh on each call, with names, values and enabled flags but no
                    // brushes, unlike _updates.
                    highlights = new AxisHighlightCollection();
                    ColorValue plot;
                    PlotDescription plot_descr;
                    for (int i = 0; i < values.Count; i++)
                    {
                        highlights.Add(AxisHighlight.EmptyValue);

                        plot_descr = InitialPlotsSettings[i];
                        plot = values[i];
                        highlights[i].Name = plot_descr.Name;
                        if (!double.IsNaN(plot.Value))
                        {
                            highlights[i].Value = plot.Value;
                            highlights[i].Enabled = plot_descr.ShowUpdate == YesNoEnum.Yes;
                        }
                    }
                }
            }

            return highlights;
        }




        /// <summary>
        /// Always reports Yes and ignores assignments; the per-plot Show Update properties decide
        /// which highlights are enabled.
        /// </summary>
        public override YesNoEnum ShowUpdates
        {
            get
            {
                return YesNoEnum.Yes;
            }
            set
            {
            }
        }
        /// <summary>
        /// Clears the history but keeps the highlight collection, unlike Reset, which empties both.
        /// </summary>
        public override void ClearCalculationResults()
        {
            base.ClearCalculationResults();

            _plot_data.Clear();
        }
    }

}
