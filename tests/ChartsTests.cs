/*
 * Tests the chart library and the editing tools around it. It draws a chart with axes, columns and
 * a line into a bitmap and checks pixel colours where the values map, and checks the Y mapping of
 * an overlay context. It also shows property tables in a PropertyGrid, edits them there, and saves
 * and reloads them through an XML serializer. The dialog tests start a WinForms timer before the
 * modal call; the timer finds the visible modal form, changes its controls and presses a button,
 * and the test then checks what the dialog handed back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using melretix.Application;
using melretix.Application.PlugIns;
using melretix.Drawing;
using melretix.Drawing.Charts;
using melretix.Drawing.Charts.Axes;
using melretix.Drawing.Charts.Components;
using melretix.Drawing.Charts.Components.Collections;
using melretix.Drawing.Printing;
using melretix.Serialization;
using melretix.Windows.Forms;
using Xunit;

namespace Tests
{
    public class ChartsTests
    {
        /// <summary>
        /// Ten points with a maximum of 9, so both the X range (the indexes) and the Y range
        /// asserted below run from 0 to 9.
        /// </summary>
        static readonly double[] Values = { 3, 5, 2, 8, 6, 4, 7, 9, 5, 6 };

        // Fast draws through GdiGraphics, the other way through Graphics.
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ChartWithAxesBarsAndLineDrawsTheSeriesColoursWhereTheValuesLie(bool fast)
        {
            Chart chart = new Chart { Fast = fast };
            // Start takes the context and the two axes, each graph is added with Add, and End
            // completes the build. The graphs' styles are set after Add and before End.
            ChartBuilder builder = new ChartBuilder(chart);
            // After drawing, this context holds the data ranges and the value-to-pixel mapping
            // (GetX, GetY) that the assertions use.
            GraphComponentContext context = new GraphComponentContext { BackColor = chart.BackColor };
            builder.Start(context, new StyledLinearBottomAxis(), new StyledLinearRightAxis());
            HistogramGraph bars = new HistogramGraph { DataPoints = new DataPointCollection() };
            LineGraph line = new LineGraph { DataPoints = new DataPointCollection() };
            for (int i = 0; i < Values.Length; i++)
            {
                bars.DataPoints.Add(new DataPoint(i, Values[i]));
                // The line sits at half the column height, so line pixels and column tops fall on
                // different rows.
                line.DataPoints.Add(new DataPoint(i, Values[i] / 2));
            }
            builder.Add(bars);
            builder.Add(line);
            bars.HistogramStyle = HistogramGraph.HistogramStyles.Column;
            bars.HistogramWidth = 10;
            bars.HistogramFillColor = bars.HistogramBorderColor = Color.Green;
            // A shared scale puts both graphs on one Y range, so GetY maps either graph's values.
            bars.ScaleType = line.ScaleType = ScaleTypes.Shared;
            line.LineColor = Color.Blue;
            // Without antialiasing the line's pixels are exactly blue rather than blended with the
            // background.
            line.UseAntialiasing = YesNoEnum.No;
            builder.End();

            Bitmap bitmap = new Bitmap(400, 300);
            using (Graphics g = Graphics.FromImage(bitmap))
                chart.Draw(g, new Rectangle(0, 0, 400, 300));

            // the axes take 60 pixels on the right and 40 at the bottom; Y runs from 0 to 9
            Assert.Equal(new Rectangle(0, 0, 340, 260), chart.DrawRectangle);
            Assert.Equal(new[] { 0.0, 9, 0, 9 }, new[] { context.MinX, context.MaxX, context.MinY, context.MaxY });
            for (int i = 1; i < Values.Length - 1; i++)
            {
                // For each inner point, the line's pixel is blue. Three pixels right of x and two
                // below the column top lies inside the 10-pixel-wide column, so it is green. Three
                // above the top is background, checked only when the column does not reach the top
                // of the plot at 9.
                int x = (int)context.GetX(i);
                Assert.Equal(Color.Blue.ToArgb(), bitmap.GetPixel(x, (int)context.GetY(Values[i] / 2)).ToArgb());
                Assert.Equal(Color.Green.ToArgb(), bitmap.GetPixel(x + 3, (int)context.GetY(Values[i]) + 2).ToArgb());
                if (Values[i] < 9)
                    Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(x + 3, (int)context.GetY(Values[i]) - 3).ToArgb());
            }
            // the Y axis line on the right edge of the plot
            Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel(340, 100).ToArgb());
        }

        [Fact]
        public void HistogramColumnsBelowZeroHangFromTheBaseline()
        {
            Chart chart = new Chart();
            ChartBuilder builder = new ChartBuilder(chart);
            GraphComponentContext context = new GraphComponentContext { BackColor = chart.BackColor };
            builder.Start(context, new StyledLinearBottomAxis(), new StyledLinearRightAxis());
            HistogramGraph bars = new HistogramGraph { DataPoints = new DataPointCollection() };
            double[] values = { 3, -4, 5, -2, 4, -3 };
            for (int i = 0; i < values.Length; i++)
                bars.DataPoints.Add(new DataPoint(i, values[i]));
            builder.Add(bars);
            bars.HistogramStyle = HistogramGraph.HistogramStyles.Column;
            bars.HistogramWidth = 10;
            bars.HistogramFillColor = bars.HistogramBorderColor = Color.Green;
            bars.ScaleType = ScaleTypes.Shared;
            builder.End();

            Bitmap bitmap = new Bitmap(400, 300);
            using (Graphics g = Graphics.FromImage(bitmap))
                chart.Draw(g, new Rectangle(0, 0, 400, 300));

            // Negative columns hang from the zero row down to their value. The row halfway between
            // the zero row and the value's row lies inside the column whichever way it runs. For
            // example, for -4 it is the row midway between GetY(0) and GetY(-4).
            int zero = (int)context.GetY(0);
            for (int i = 1; i < values.Length - 1; i++)
            {
                int x = (int)context.GetX(i);
                int middle = (zero + (int)context.GetY(values[i])) / 2;
                Assert.Equal(Color.Green.ToArgb(), bitmap.GetPixel(x + 3, middle).ToArgb());
            }
        }

        [Fact]
        public void OverlayContextGivesBackTheValueOfThePixelItMappedTo()
        {
            // CalculateYScale must run after DrawRect and MaxY are set, so that the context has a
            // Y mapping for the decorator to shift.
            GraphComponentContext context = new GraphComponentContext { DrawRect = new Rectangle(0, 0, 100, 100), MaxY = 100 };
            context.CalculateYScale();
            OverlayYScaleGraphComponentContextDecorator overlay = new OverlayYScaleGraphComponentContextDecorator(context) { OverlayYDisplace = 20 };
            // With OverlayYDisplace 20, value 30 maps to pixel 50, and GetValueFromY(50) turns
            // that pixel back into 30, so the two mappings are inverses.
            Assert.Equal(50, overlay.GetYUnrounded(30));
            Assert.Equal(30, overlay.GetValueFromY(50));
        }

        /// <summary>
        /// Reaches a table entry by name, for its Validate event and its metadata.
        /// </summary>
        static PropertySpec Spec(PropertyTable table, string name)
        {
            return table.Properties[name];
        }

        [Fact]
        public void PropertyGridShowsTheSettingsOfAGraphAndWritesAChangeBack()
        {
            LineGraph line = new LineGraph();
            line.ComponentContext = new GraphComponentContext();
            PropertyDescriptorCollection shown = null;
            using (Form form = new Form())
            using (PropertyGrid grid = new PropertyGrid { Dock = DockStyle.Fill })
            {
                form.Controls.Add(grid);
                form.Show();
                // DoEvents lets the grid build its items before the item tree is walked.
                grid.SelectedObject = line.Properties;
                Application.DoEvents();
                // The selected item can be anywhere in the tree; climbing its Parent chain reaches
                // the root, so Find searches everything.
                GridItem root = grid.SelectedGridItem;
                while (root.Parent != null)
                    root = root.Parent;
                GridItem width = Find(root, "Line Width");
                // Expects width 1 under the Line category, no Max Y entry while the scale type is
                // not user-defined, and the enum converter's display name for Screen.
                Assert.Equal(1, width.Value);
                Assert.Equal("Line", width.Parent.Label);
                Assert.Null(Find(root, "Max Y"));
                Assert.Equal("Screen", Find(root, "Scale Type").PropertyDescriptor.Converter.ConvertToString(ScaleTypes.Screen));

                // Writes go through the grid's property descriptors, the path a user's edit takes,
                // and must reach the graph's own properties.
                width.PropertyDescriptor.SetValue(grid.SelectedObject, 4);
                Find(root, "Color").PropertyDescriptor.SetValue(grid.SelectedObject, Color.Green);
                // the graph's check refuses a width under 1
                width.PropertyDescriptor.SetValue(grid.SelectedObject, 0);
                // a user-defined scale shows its bounds
                Find(root, "Scale Type").PropertyDescriptor.SetValue(grid.SelectedObject, ScaleTypes.UserDefined);
                // The descriptors are read again after the scale type change, because the set of
                // entries depends on it.
                shown = TypeDescriptor.GetProperties(grid.SelectedObject);
            }
            Assert.Equal(4, line.LineWidth);
            Assert.Equal(Color.Green, line.LineColor);
            Assert.Equal(ScaleTypes.UserDefined, line.ScaleType);
            Assert.NotNull(shown["Max Y"]);
            // The converter must offer exactly these five names; sorting them ordinally keeps the
            // comparison independent of the converter's order.
            Assert.Equal(new[] { "Dash", "DashDot", "DashDotDot", "Dot", "Solid" }, Names(typeof(DashStyles)));
        }

        /// <summary>
        /// Returns the display names a type converter offers for an enum type, sorted ordinally.
        /// </summary>
        static string[] Names(Type enumType)
        {
            TypeConverter converter = TypeDescriptor.GetConverter(enumType);
            var names = new System.Collections.Generic.List<string>();
            foreach (object value in converter.GetStandardValues())
                names.Add(converter.ConvertToString(value));
            names.Sort(StringComparer.Ordinal);
            return names.ToArray();
        }

        /// <summary>
        /// Depth-first pre-order search of the grid item tree by label. The first match wins, and
        /// null comes back when there is none.
        /// </summary>
        static GridItem Find(GridItem root, string label)
        {
            foreach (GridItem item in root.GridItems)
            {
                if (item.Label == label)
                    return item;
                GridItem found = Find(item, label);
                if (found != null)
                    return found;
            }
            return null;
        }

        [Fact]
        public void PropertyTableValuesChecksAndEventsFollowTheEntries()
        {
            PropertyTable table = new PropertyTable();
            table.Properties.Add(new PropertySpec("Width", typeof(int), "Line"));
            int events = 0;
            table.SetValue += delegate { events++; };
            // An int entry that was never set reads as 0, and an unknown name reads as null.
            Assert.Equal(0, table["Width"]);
            Assert.Null(table["Nothing"]);

            // the check runs on an edit in the grid; the code's own writes are stored unchecked
            Spec(table, "Width").Validate += (s, e) => e.Correct = (int)e.NewValue > 0 && (int)e.OldValue != 7;
            // Edits through the table's type descriptor are the ones the Validate check runs on.
            PropertyDescriptor width = TypeDescriptor.GetProperties(table)["Width"];
            // 3 passes the check and -1 fails it, so the stored value stays 3.
            width.SetValue(table, 3);
            width.SetValue(table, -1);
            Assert.Equal(3, table["Width"]);
            // With the event suspended, the direct write of 7 raises no SetValue event.
            table.SetValueEventSuspended = true;
            table["Width"] = 7;
            table.SetValueEventSuspended = false;
            // The old value is now 7, which the check refuses, so 5 is rejected and 7 stays.
            width.SetValue(table, 5);
            Assert.Equal(7, table["Width"]);
            // A direct write stores -2 even though the check would refuse it.
            table["Width"] = -2;
            Assert.Equal(-2, table["Width"]);
            // Two events are expected: the accepted grid write of 3 and the direct write of -2.
            // The rejected writes and the suspended write raise none.
            Assert.Equal(2, events);

            table.Properties.Remove("Width");
            Assert.Null(table.Properties["Width"]);
        }

        /// <summary>
        /// Scans plug-ins once for this class and writes the cache next to the test binaries. When
        /// the application base directory is elsewhere, the cache is copied there so code reading
        /// it from that directory finds it.
        /// </summary>
        static ChartsTests()
        {
            string cache = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "StaticPlugIns.bcf");
            PlugInScanner.Scan(true, cache, false);
            if (ApplicationConfiguration.ApplicationBaseDirectory + "StaticPlugIns.bcf" != cache)
                File.Copy(cache, ApplicationConfiguration.ApplicationBaseDirectory + "StaticPlugIns.bcf", true);
        }

        [Fact]
        public void PropertyTableLoadsBackItsEntriesAndValues()
        {
            PropertyTable table = new PropertyTable();
            table.Properties.Add(new PropertySpec("Color", typeof(Color), "Line", "line colour"));
            table.Properties.Add(new PropertySpec("Style", typeof(DashStyles), "Line"));
            table.Properties.Add(new PropertySpec("Show", typeof(YesNoEnum), "Plot"));
            table.Properties.Add(new PropertySpec("Name", typeof(string), "Plot"));
            table["Color"] = Color.FromArgb(10, 20, 30);
            table["Style"] = DashStyles.DotDash;
            table["Name"] = "MA";
            // A hidden entry must stay hidden after the round trip.
            Spec(table, "Name").IsBrowsable = false;

            MemoryStream stream = new MemoryStream();
            // Both serializers get the same arguments except the last one, which is true for the
            // writing serializer and false for the reading one. The written bytes are copied into
            // a fresh stream for reading.
            Serializer serializer = new XmlTextSerializer(stream, "Company", "Test Application", "Table", 1, 1, true);
            serializer.DataElement("Properties", table);
            serializer.Close();
            serializer = new XmlTextSerializer(new MemoryStream(stream.ToArray()), "Company", "Test Application", "Table", 1, 1, false);
            PropertyTable loaded = serializer.DataElement<PropertyTable>("Properties", null);

            // The loaded table rebuilds all four entries, with their types, categories,
            // descriptions and browsable flags, not just the values.
            Assert.Equal(4, loaded.Properties.Count);
            Assert.Equal(typeof(DashStyles), Spec(loaded, "Style").Type);
            Assert.Equal(new object[] { "Line", "line colour", false }, new object[] { Spec(loaded, "Color").Category, Spec(loaded, "Color").Description, Spec(loaded, "Name").IsBrowsable });
            Assert.Equal(Color.FromArgb(10, 20, 30).ToArgb(), ((Color)loaded["Color"]).ToArgb());
            // Show was never set, so it loads as its default, No.
            Assert.Equal(new object[] { DashStyles.DashDot, YesNoEnum.No, "MA" }, new[] { loaded["Style"], loaded["Show"], loaded["Name"] });
        }

        // Runs the dialog (or editor) and, once it shows, lets change() work on it.
        static void WhenShown(Action<Form> change)
        {
            // The timer ticks on the UI thread, which the modal dialog's message loop keeps
            // pumping. It stops at the first visible modal form, so change runs once.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                    if (form.Modal && form.Visible)
                    {
                        timer.Stop();
                        change(form);
                        return;
                    }
            };
            timer.Start();
        }

        /// <summary>
        /// Depth-first search of the control tree for the first control of type T that match
        /// accepts; returns null when none matches.
        /// </summary>
        static T Control<T>(Control root, Func<Control, bool> match) where T : Control
        {
            foreach (Control child in root.Controls)
            {
                if (child is T && match(child))
                    return (T)child;
                T found = Control<T>(child, match);
                if (found != null)
                    return found;
            }
            return null;
        }

        static T Named<T>(Control root, string name) where T : Control
        {
            return Control<T>(root, c => c.Name == name);
        }

        [Fact]
        public void PenDialogHandsBackThePenItWasChangedTo()
        {
            // The dialog starts from a red pen of width 2; the change sets green, width 3 and a
            // dotted dash, then saves.
            EditablePenEditorDialog dialog = new EditablePenEditorDialog { Pen = new Pen(Color.Red, 2) };
            WhenShown(form =>
            {
                Assert.Equal(Color.Red, Named<GenericValueEditor>(form, "ColorGenericValueEditor").Value);
                Named<GenericValueEditor>(form, "ColorGenericValueEditor").Value = Color.Green;
                Named<NumericUpDown>(form, "LineWidthNumericUpDown").Value = 3;
                Named<GenericValueEditor>(form, "DashStyleGenericValueEditor").Value = EditablePenEditorDialog.DashStyle.Dot;
                Named<Button>(form, "SaveButton").PerformClick();
            });
            // ShowDialog blocks until the timer's click on Save closes the dialog with OK.
            Assert.Equal(DialogResult.OK, dialog.ShowDialog());
            // The pen's string form lists colour, width and dash style, so one comparison checks
            // all three changes.
            Assert.Equal("Green; 3; Dot", new EditablePen(dialog.Pen).ToString());
        }

        [Fact]
        public void BrushDialogHandsBackAHatchBrushWhenHatchFillIsChecked()
        {
            EditableBrushEditorDialog dialog = new EditableBrushEditorDialog { Brush = new SolidBrush(Color.Red) };
            WhenShown(form =>
            {
                Named<CheckBox>(form, "HatchFillCheckBox").Checked = true;
                Named<GenericValueEditor>(form, "ColorGenericValueEditor").Value = Color.Green;
                Named<Button>(form, "SaveButton").PerformClick();
            });
            Assert.Equal(DialogResult.OK, dialog.ShowDialog());
            // With hatch fill checked, the dialog must return a HatchBrush. The test sets only the
            // foreground colour, so the style and yellow background are what the dialog supplies.
            HatchBrush brush = Assert.IsType<HatchBrush>(dialog.Brush);
            Assert.Equal(new object[] { HatchStyle.BackwardDiagonal, Color.Green.ToArgb(), Color.Yellow.ToArgb() }, new object[] { brush.HatchStyle, brush.ForegroundColor.ToArgb(), brush.BackgroundColor.ToArgb() });
        }

        /// <summary>
        /// Answers only requests for IWindowsFormsEditorService, ignores drop-downs and shows
        /// dialogs modally, which is enough for an editor that opens a dialog.
        /// </summary>
        class EditorService : IServiceProvider, IWindowsFormsEditorService
        {
            public object GetService(Type serviceType) { return serviceType == typeof(IWindowsFormsEditorService) ? this : null; }
            public void CloseDropDown() { }
            public void DropDownControl(Control control) { }
            public DialogResult ShowDialog(Form dialog) { return dialog.ShowDialog(); }
        }

        [Fact]
        public void FontEditorHandsBackTheSizeChosenInTheFontDialog()
        {
            WhenShown(form =>
            {
                // The size list in the font dialog is found as the list box that contains the item
                // "14".
                Control<ListBox>(form, c => ((ListBox)c).Items.Contains("14")).SelectedItem = "14";
                Control<Button>(form, c => c.Text == "OK").PerformClick();
            });
            // the editor a property grid finds for the type
            var editor = (System.Drawing.Design.UITypeEditor)TypeDescriptor.GetEditor(typeof(EditableFont), typeof(System.Drawing.Design.UITypeEditor));
            // The context is null, and the provider supplies the editor service. The result must
            // still be an EditableFont, now at size 14.
            object edited = editor.EditValue(null, new EditorService(), new EditableFont(new Font("Arial", 9)));
            Assert.Equal(14f, ((Font)Assert.IsType<EditableFont>(edited)).Size);
        }

        /// <summary>
        /// Page setup and page printing do nothing here; only the PrintDocument's settings are
        /// checked.
        /// </summary>
        class Printable : IPrintable
        {
            public PrintDocument PrintDocument { get; } = new PrintDocument();
            public void UpdateDefaultPageSettings(PageSettings pageSettings) { }
            public void Print(PrintPageEventArgs e) { }
        }

        // After a page setup stored the shared printer settings, the copies chosen in the print
        // dialog reach the document that is printed.
        [Fact]
        public void PrintDialogChoiceReachesTheDocumentAfterPageSetup()
        {
            // Printer keeps these settings in a private static field shared by all instances. It
            // is set to fresh settings, as after a page setup, and cleared afterwards so later
            // tests start without it.
            FieldInfo shared = typeof(Printer).GetField("PrinterSettings", BindingFlags.NonPublic | BindingFlags.Static);
            shared.SetValue(null, new PrinterSettings());
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                    if (form.Modal && form.Visible)
                    {
                        timer.Stop();
                        // The first numeric box in the print dialog is taken as the number of
                        // copies.
                        Control<NumericUpDown>(form, c => true).Value = 3;
                        Control<Button>(form, c => c.Text == "OK").PerformClick();
                        return;
                    }
            };
            timer.Start();
            Printable printable = new Printable();
            try
            {
                new Printer().Print(printable);
            }
            finally
            {
                // The timer is stopped even if Print throws or no dialog ever showed.
                timer.Stop();
                shared.SetValue(null, null);
            }
            Assert.Equal(3, printable.PrintDocument.PrinterSettings.Copies);
        }
    }
}
