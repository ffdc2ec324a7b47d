/*
 * Round-trips object graphs through the XML serializer and the binary serializer. It checks that
 * they load back with their values and save back to the same bytes. FigureGroup, Figure, Square
 * and Dimensions each both write and read in one Serialize method, so the order of elements on
 * save is the order read on load. MissingFigure repeats Figure's layout for an object whose class
 * cannot be resolved. A static constructor writes the plug-in cache the serializer uses to find
 * these classes. Save and Load both go through Create with the same header arguments, so only the
 * format, the direction and compression vary between runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using melretix.Application;
using melretix.Application.PlugIns;
using melretix.Drawing.Charts.Components;
using melretix.Drawing.Charts.Components.Collections;
using melretix.Serialization;
using melretix.Windows.Forms;
using talmeZa.Analysis;
using talmeZa.Analysis.Indicators;
using talmeZa.Analysis.Indicators.Collections;
using Xunit;

namespace Tests
{
    // A small object graph: a group holds figures and groups through DataElement, a legend
    // (first-commit ColorTextValueCollection) through ExplicitDataElement.
    [CustomSerializable("{5D0B6A52-3C1E-4F7A-9B8E-1A2B3C4D5E01}")]
    public class FigureGroup : ICustomSerializable
    {
        public string Title;
        public List<ICustomSerializable> Items = new List<ICustomSerializable>();
        public ColorTextValueCollection Legend = new ColorTextValueCollection();

        /// <summary>
        /// Both constructors start with Items and Legend at their field initializers; the one
        /// taking a Serializer then fills them by running Serialize, so reading and writing share
        /// one element order.
        /// </summary>
        public FigureGroup() { }
        public FigureGroup(Serializer serializer) { Serialize(serializer); }

        public void Serialize(Serializer serializer)
        {
            serializer.StartElement("FigureGroup");
            // The loop below runs over the value this returns: the list's own count when saving,
            // the stored count when loading, while Items is still empty on a freshly constructed
            // group.
            int count = serializer.ElementAttribute("Count", Items.Count);
            // Title and Legend come before the items on both paths; moving either after the loop
            // would make a load read elements in a different order than a save wrote them.
            Title = serializer.DataElement("Title", Title);
            Legend = (ColorTextValueCollection)serializer.ExplicitDataElement("Legend", Legend);
            for (int i = 0; i < count; i++)
            {
                // Saving indexes Items[i], which exists because count came from Items.Count;
                // loading appends instead, so each stored Item lands at the index it was saved
                // from.
                if (serializer.Saving)
                    serializer.DataElement<ICustomSerializable>("Item", Items[i]);
                else
                    Items.Add(serializer.DataElement("Item", (ICustomSerializable)null));
            }
            serializer.EndElement();
        }
    }

    // Figure lays out the common part; the concrete class's own data goes in "Detail", an
    // explicit element that a substitute carries as bytes.
    public abstract class Figure : ICustomSerializable
    {
        public string Name;
        public ICustomSerializable Detail;

        /// <summary>
        /// Name and then Detail are written inside a "Figure" element. MissingFigure reads exactly
        /// this shape, so a change here must be repeated there, or unknown figures no longer load
        /// and save back.
        /// </summary>
        public virtual void Serialize(Serializer serializer)
        {
            serializer.StartElement("Figure");
            Name = serializer.DataElement("Name", Name);
            // Detail may be null, as in Graph's last Square, and the first test expects it to load
            // back as null.
            Detail = serializer.ExplicitDataElement("Detail", Detail);
            serializer.EndElement();
        }
    }

    [CustomSerializable("{5D0B6A52-3C1E-4F7A-9B8E-1A2B3C4D5E02}")]
    public class Square : Figure
    {
        /// <summary>
        /// Square adds no data of its own; both constructors lead to Figure's Serialize.
        /// </summary>
        public Square() { }
        public Square(Serializer serializer) { Serialize(serializer); }
    }

    [CustomSerializable("{5D0B6A52-3C1E-4F7A-9B8E-1A2B3C4D5E03}")]
    public class Dimensions : ICustomSerializable
    {
        public int Sides;
        public double Size;
        public long Ticks;
        public bool Filled;
        public Color Color;
        public Guid Id;
        public FileAccess Access;
        public string Note;

        /// <summary>
        /// Sides is stored as an attribute of the element and the rest as child elements. Graph
        /// fills them with edge values such as infinity, a null or empty Note and a
        /// half-transparent colour, and the first test checks that each comes back.
        /// </summary>
        public void Serialize(Serializer serializer)
        {
            serializer.StartElement("Dimensions");
            Sides = serializer.ElementAttribute("Sides", Sides);
            Size = serializer.DataElement("Size", Size);
            Ticks = serializer.DataElement("Ticks", Ticks);
            Filled = serializer.DataElement("Filled", Filled);
            Color = serializer.DataElement("Color", Color);
            Id = serializer.DataElement<Guid>("Id", Id);
            // The enum goes through the overload that takes its Type and comes back as object,
            // hence the cast.
            Access = (FileAccess)serializer.DataElement("Access", Access, typeof(FileAccess));
            Note = serializer.DataElement("Note", Note);
            serializer.EndElement();
        }
    }

    // Stands in for a figure whose class is not found, the way the Missing* classes of the
    // analysis techniques do.
    public class MissingFigure : Figure, ICustomSerializableSubstitute
    {
        /// <summary>
        /// Filled on load and written back on save; the substitution test expects "Square" here, so
        /// it carries the element name the serializer wrote for the original object.
        /// </summary>
        public string ClassName;
        /// <summary>
        /// Starts as "Detail", the name Figure gives its explicit element.
        /// </summary>
        public string DetailName = "Detail";
        /// <summary>
        /// Holds the Detail element unread, so no Dimensions is created for it; the test only
        /// checks that it is not empty.
        /// </summary>
        public byte[] DetailBytes;
        /// <summary>
        /// The unknown class name handed in by the type-not-found handler and given back by
        /// SerializationName.
        /// </summary>
        private readonly string _serialization_name;

        public MissingFigure(string serializationName) { _serialization_name = serializationName; }

        public string SerializationName { get { return _serialization_name; } }

        /// <summary>
        /// Mirrors the layout a Square leaves, with the class element, Figure's own element, Name
        /// and the detail kept as bytes. Because the same code runs on save, a loaded substitute
        /// writes back what it was read from.
        /// </summary>
        public override void Serialize(Serializer serializer)
        {
            // Takes the place of the class element the serializer opens for a known type; the ref
            // field receives its name on load and supplies it on save.
            serializer.UnknownStartElement(ref ClassName);
            serializer.StartElement("Figure");
            Name = serializer.DataElement("Name", Name);
            serializer.UnknownDataElement(ref DetailName, ref DetailBytes);
            // The first EndElement closes "Figure", the second the element opened by
            // UnknownStartElement.
            serializer.EndElement();
            serializer.EndElement();
        }
    }

    public class SerializationTests
    {
        const string SquareName = "{5D0B6A52-3C1E-4F7A-9B8E-1A2B3C4D5E02}";
        /// <summary>
        /// Both names have the same length, so replacing one with the other in a saved file keeps
        /// its byte count and every offset unchanged.
        /// </summary>
        const string UnknownName = "{5D0B6A52-3C1E-4F7A-9B8E-1A2B3C4D5E99}";
        // One char per byte, so binary data survives the text replace.
        static readonly Encoding Bytes = Encoding.GetEncoding("ISO-8859-1");

        static SerializationTests()
        {
            // The program finds serializable classes through the plug-in cache the scanner
            // writes in its folder; the tests scan their own folder. The runner's base directory
            // lacks the trailing separator the cache path is joined with, hence the copy.
            string cache = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "StaticPlugIns.bcf");
            PlugInScanner.Scan(true, cache, false);
            // Comparing the paths first avoids copying the file onto itself when both directories
            // are the same.
            if (ApplicationConfiguration.ApplicationBaseDirectory + "StaticPlugIns.bcf" != cache)
                File.Copy(cache, ApplicationConfiguration.ApplicationBaseDirectory + "StaticPlugIns.bcf", true);
        }

        /// <summary>
        /// Both formats get the same header arguments, so data saved by Save is read by Load with
        /// only the direction flipped; version defaults to 3, and the compress flag reaches only
        /// the binary serializer.
        /// </summary>
        static Serializer Create(string format, Stream stream, bool save, int version = 3, bool compress = false)
        {
            if (format == "xml")
                return new XmlTextSerializer(stream, "Company", "Test Application", "Figures", version, 1, save);
            return new SimpleBinarySerializer(stream, "Company", "Test Application", "Figures", version, 1, save, false, compress);
        }

        /// <summary>
        /// Writes root as the single "Root" element into memory. The bytes are taken only after
        /// Close, so whatever Close writes to finish the document is included; Load must be given
        /// the same compress flag to read them.
        /// </summary>
        static byte[] Save(string format, ICustomSerializable root, bool compress = false)
        {
            MemoryStream stream = new MemoryStream();
            Serializer serializer = Create(format, stream, true, compress: compress);
            serializer.DataElement("Root", root);
            serializer.Close();
            return stream.ToArray();
        }

        /// <summary>
        /// The handler, when given, is attached before the first read so it is in place when the
        /// root's classes are resolved; without one, an unknown class ends the load with a
        /// TypeLoadException, as a later test checks.
        /// </summary>
        static ICustomSerializable Load(string format, byte[] data, bool compress = false, CustomSerializableTypeNotFound notFound = null)
        {
            Serializer serializer = Create(format, new MemoryStream(data), false, compress: compress);
            if (notFound != null)
                serializer.CustomSerializableTypeNotFound += notFound;
            ICustomSerializable root = serializer.DataElement("Root", (ICustomSerializable)null);
            serializer.Close();
            return root;
        }

        /// <summary>
        /// Builds a graph that covers several edge cases: an empty and a null string, a title with
        /// XML special characters and a line break, and a null legend text. It also holds infinity,
        /// a colour with alpha 128, a nested group and a Square with no Name or Detail. The root
        /// holds two Squares, at Items[0] and Items[2], which is why the substitution test sees its
        /// handler called twice.
        /// </summary>
        static FigureGroup Graph()
        {
            FigureGroup inner = new FigureGroup { Title = "" };
            inner.Items.Add(new Dimensions { Sides = 3, Size = double.PositiveInfinity, Note = null, Color = Color.Red });

            FigureGroup root = new FigureGroup { Title = "Figures <&> \"quoted\"\r\nsecond line" };
            root.Legend.Add("Up", "rising", Color.FromArgb(10, 20, 30));
            root.Legend.Add("Down", null);
            root.Items.Add(new Square { Name = "first", Detail = new Dimensions { Sides = 4, Size = 2.5, Ticks = 635000000000000000L, Filled = true, Color = Color.FromArgb(128, 1, 2, 3), Id = Guid.NewGuid(), Access = FileAccess.ReadWrite, Note = "" } });
            root.Items.Add(inner);
            root.Items.Add(new Square { Name = null, Detail = null });
            return root;
        }

        [Theory]
        [InlineData("xml", false)]
        [InlineData("binary", true)]
        public void AGraphOfCustomSerializableObjectsLoadsBackEqual(string format, bool compress)
        {
            FigureGroup saved = Graph();
            byte[] data = Save(format, saved, compress);

            FigureGroup loaded = (FigureGroup)Load(format, data, compress);

            Assert.Equal(saved.Title, loaded.Title);
            Assert.Equal(new[] { "Up", "Down" }, new[] { loaded.Legend[0].Name, loaded.Legend[1].Name });
            Assert.Null(loaded.Legend[1].Text);
            // Colours are compared through ToArgb because Color equality also compares how a
            // colour was made, so a named colour and the same ARGB value built another way are not
            // equal.
            Assert.Equal(Color.FromArgb(10, 20, 30).ToArgb(), loaded.Legend[0].Color.ToArgb());
            Square first = Assert.IsType<Square>(loaded.Items[0]);
            Dimensions detail = Assert.IsType<Dimensions>(first.Detail);
            Dimensions savedDetail = (Dimensions)((Square)saved.Items[0]).Detail;
            Assert.Equal(new object[] { 4, 2.5, 635000000000000000L, true, savedDetail.Id, FileAccess.ReadWrite, "" },
                new object[] { detail.Sides, detail.Size, detail.Ticks, detail.Filled, detail.Id, detail.Access, detail.Note });
            Assert.Equal(savedDetail.Color.ToArgb(), detail.Color.ToArgb());
            Dimensions nested = Assert.IsType<Dimensions>(Assert.IsType<FigureGroup>(loaded.Items[1]).Items[0]);
            Assert.Equal(double.PositiveInfinity, nested.Size);
            Assert.Null(nested.Note);
            Assert.Equal("", ((FigureGroup)loaded.Items[1]).Title);
            Square last = Assert.IsType<Square>(loaded.Items[2]);
            Assert.Null(last.Name);
            Assert.Null(last.Detail);

            // Saving the loaded graph must reproduce the saved bytes exactly; the random Id is
            // carried through the load, so both saves write the same value.
            Assert.Equal(data, Save(format, loaded, compress));
        }

        [Theory]
        [InlineData("xml")]
        [InlineData("binary")]
        public void AnObjectOfAnUnknownClassLoadsThroughItsSubstituteAndSavesBackUnchanged(string format)
        {
            // A file written when a plug-in class was known, read where it no longer is.
            byte[] data = Save(format, Graph());
            string text = Bytes.GetString(data);
            Assert.Contains(SquareName, text);
            // The Contains check first proves the class name appears in plain form in both
            // formats; otherwise this replace would change nothing. Only the two Squares become
            // unknown, while FigureGroup and Dimensions keep their names.
            data = Bytes.GetBytes(text.Replace(SquareName, UnknownName));

            List<string> asked = new List<string>();
            // The handler records each name asked for and supplies a substitute built with that
            // name, which SerializationName then gives back when the graph is saved again.
            FigureGroup loaded = (FigureGroup)Load(format, data, notFound: (sender, e) =>
            {
                asked.Add(e.LocalName);
                e.Substitute = new MissingFigure(e.LocalName);
            });

            // Two requests, one for each Square in Graph's root.
            Assert.Equal(new[] { UnknownName, UnknownName }, asked);
            MissingFigure missing = Assert.IsType<MissingFigure>(loaded.Items[0]);
            Assert.Equal("Square", missing.ClassName);
            Assert.Equal("first", missing.Name);
            Assert.NotEmpty(missing.DetailBytes);
            Assert.IsType<FigureGroup>(loaded.Items[1]);
            // Equal bytes show that the substitutes write back the unknown name, the class
            // element, the Name and the raw detail exactly as they were read.
            Assert.Equal(data, Save(format, loaded));
        }

        [Fact]
        public void AnUnknownClassWithoutSubstituteStopsTheLoad()
        {
            string text = Bytes.GetString(Save("xml", Graph())).Replace(SquareName, UnknownName);
            // No handler is passed, so the first unknown Square leaves the serializer with no
            // class to create.
            Assert.Throws<TypeLoadException>(() => Load("xml", Bytes.GetBytes(text)));
        }

        [Fact]
        public void AnXmlDocumentOfALaterFormatVersionIsRefused()
        {
            MemoryStream stream = new MemoryStream();
            Serializer writer = Create("xml", stream, true, version: 4);
            writer.Close();

            // The reader is created with version 3 and refuses in its constructor, before any
            // element is read.
            Assert.Throws<NotSupportedException>(() => Create("xml", new MemoryStream(stream.ToArray()), false, version: 3));
        }

        // The analysis tests' Mean as a user offers it in a chart: its Length in its settings table.
        [CustomSerializable("{5D0B6A52-3C1E-4F7A-9B8E-1A2B3C4D5E04}")]
        class SavedMean : AnalysisTests.Mean
        {
            public SavedMean()
            {
                // Declares Length in the "Inputs" category, adds its name to PropertyNames and
                // seeds the table with the current Length. The other Saved classes repeat these
                // three steps with a fixed 10.
                Properties.Properties.Add(new PropertySpec("Length", typeof(int), "Inputs"));
                PropertyNames.Add("Length");
                Properties["Length"] = Length;
            }
        }

        // One indicator of each other kind, its Length declared the same way; the bands draw two plots.
        [CustomSerializable("{5D0B6A52-3C1E-4F7A-9B8E-1A2B3C4D5E05}")]
        class SavedBands : MultilineIndicator
        {
            public SavedBands()
            {
                Properties.Properties.Add(new PropertySpec("Length", typeof(int), "Inputs"));
                PropertyNames.Add("Length");
                Properties["Length"] = 10;
            }
            /// <summary>
            /// The overrides do nothing; the test never runs a calculation, it only saves and loads
            /// settings.
            /// </summary>
            public override string Name { get { return "Bands"; } }
            public override string Category { get { return "Indicator"; } }
            public override void CreateAnalysisTechniqueContext(AnalysisContext context) { }
            public override void UpdateCachedParameters() { }
            protected override void Calculate(AnalysisTechniqueContext context) { }
            protected override void InitializePlotsSettings()
            {
                // Two plot descriptions give the bands' graph the two entries the test reads
                // through InitialPlotsSettings[1].
                InitialPlotsSettings.Add(new PlotDescription("Upper", Color.Blue, 1, DashStyles.Solid, YesNoEnum.Yes));
                InitialPlotsSettings.Add(new PlotDescription("Lower", Color.Red, 1, DashStyles.Solid, YesNoEnum.Yes));
            }
        }

        [CustomSerializable("{5D0B6A52-3C1E-4F7A-9B8E-1A2B3C4D5E06}")]
        class SavedHistogram : HistogramIndicator
        {
            public SavedHistogram()
            {
                Properties.Properties.Add(new PropertySpec("Length", typeof(int), "Inputs"));
                PropertyNames.Add("Length");
                Properties["Length"] = 10;
            }
            public override string Name { get { return "Histogram"; } }
            public override string Category { get { return "Indicator"; } }
            public override void CreateAnalysisTechniqueContext(AnalysisContext context) { }
            public override void UpdateCachedParameters() { }
            protected override void Calculate(AnalysisTechniqueContext context) { }
        }

        [CustomSerializable("{5D0B6A52-3C1E-4F7A-9B8E-1A2B3C4D5E07}")]
        class SavedBars : BarIndicator
        {
            public SavedBars()
            {
                Properties.Properties.Add(new PropertySpec("Length", typeof(int), "Inputs"));
                PropertyNames.Add("Length");
                Properties["Length"] = 10;
            }
            public override string Name { get { return "Bars"; } }
            public override string Category { get { return "Indicator"; } }
            public override void CreateAnalysisTechniqueContext(AnalysisContext context) { }
            public override void UpdateCachedParameters() { }
            protected override void Calculate(AnalysisTechniqueContext context) { }
        }

        [Theory]
        [InlineData("xml")]
        [InlineData("binary")]
        public void IndicatorsLoadWithTheirSettingsAndSaveBackEqual(string format)
        {
            var off = new SavedMean();
            off.GraphComponent.Enabled = false;
            var longer = new SavedMean();
            longer.Properties["Length"] = 14;
            // Bands, bars and histogram get a Length other than the 10 their constructors put in,
            // so a matching load proves the table's value was saved rather than rebuilt.
            var bands = new SavedBands();
            bands.Properties["Length"] = 14;
            // The test expects the value under the key "Width  " to come back as the line width of
            // the bands' second plot.
            bands.Properties["Width  "] = 3;
            var bars = new SavedBars();
            bars.Properties["Length"] = 7;
            var histogram = new SavedHistogram();
            histogram.Properties["Length"] = 5;
            histogram.GraphComponent.Enabled = false;
            byte[] data = Save(format, new IndicatorCollection(new Indicator[] { off, longer, bands, bars, histogram }));

            var loaded = (IndicatorCollection)Load(format, data);

            // Expected values in index order: the first Mean's Enabled; the second Mean's Enabled
            // and Length; the bands' Enabled, Length and second plot width; then Enabled and
            // Length of the bars and of the histogram.
            Assert.Equal(new object[] { false, true, 14, true, 14, 3, false, 7, false, 5 },
                new object[] { loaded[0].GraphComponent.Enabled, loaded[1].GraphComponent.Enabled, loaded[1].Properties["Length"],
                    loaded[2].GraphComponent.Enabled, loaded[2].Properties["Length"], ((MultiLineMultiColorGraph)loaded[2].GraphComponent).InitialPlotsSettings[1].LineWidth,
                    loaded[3].GraphComponent.Enabled, loaded[3].Properties["Length"], loaded[4].GraphComponent.Enabled, loaded[4].Properties["Length"] });
            // A second save of the loaded collection must give the same bytes, which also covers
            // settings the assertions above do not name.
            Assert.Equal(data, Save(format, loaded));
        }
    }
}
