/*
 * Gives the serializer one abstract interface over an XML writer and an XML reader; the static
 * Serializer and Deserializer factories configure them and wrap them in private subclasses. Each
 * data call takes a name and a value. The writer writes the value and returns it; the reader
 * ignores the value and returns what it read. One routine can therefore drive both directions, as
 * long as it makes the same nested calls each time: StartElement, then attribute calls, then child
 * calls, then EndElement. Values of other types pass through their TypeDescriptor converter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

namespace melretix.Serialization.Formatters
{
    /// <summary>
    /// Reads or writes the serializer's elements as XML text. Element and attribute names are
    /// encoded as XML names (XmlConvert), so any text can serve as a name. Reading is positional
    /// like the binary format: the reader takes the next element whatever its name, and EndElement
    /// skips whatever the element still holds, so data written by a later version is passed over.
    /// A null string is an empty element with the attribute Null="true"; a null attribute is left
    /// out. An embedded stream is an XML fragment without declaration.
    /// </summary>
    public abstract class XmlTextSerializationFormatter
    {
        /// <summary>
        /// Invariant culture, so a number written as "1.5" reads back the same whatever the
        /// machine's locale.
        /// </summary>
        protected static readonly CultureInfo Culture = CultureInfo.InvariantCulture;
        /// <summary>
        /// Marks a null string element; it is written and read without name encoding.
        /// </summary>
        protected const string NullAttribute = "Null";

        public abstract void StartDocument();

        public abstract void EndDocument();

        public abstract void Comment(string comment);

        public abstract void StartElement(string localName);

        public abstract void EndElement();

        public abstract void UnknownStartElement(ref string localName);

        public abstract void UnknownDataElement(ref string localName, ref string unknownDataElementData);

        public abstract string Attribute(string localName, string value);

        public abstract object Attribute(string localName, object value, Type objectType);

        public abstract string ElementString(string localName, string value);

        public abstract object ElementString(string localName, object value, Type objectType);

        public abstract void Close();

        public static XmlTextSerializationFormatter Serializer(Stream destination, bool embedded)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            // UTF8Encoding(false) writes no byte order mark.
            settings.Encoding = new UTF8Encoding(false);
            settings.Indent = true;
            // Entitize writes line breaks as character references, so the reader's line-break
            // normalization cannot change values that hold them.
            settings.NewLineHandling = NewLineHandling.Entitize;
            settings.OmitXmlDeclaration = embedded;
            // Fragment conformance lets an embedded stream hold several top-level elements.
            settings.ConformanceLevel = embedded ? ConformanceLevel.Fragment : ConformanceLevel.Document;
            // Close on the formatter also closes the destination stream.
            settings.CloseOutput = true;

            return new XmlTextSerializerWriter(XmlWriter.Create(destination, settings), embedded);
        }

        public static XmlTextSerializationFormatter Deserializer(Stream source, bool embedded)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.ConformanceLevel = embedded ? ConformanceLevel.Fragment : ConformanceLevel.Document;
            settings.IgnoreComments = true;
            settings.IgnoreProcessingInstructions = true;
            // Close on the formatter also closes the source stream.
            settings.CloseInput = true;

            return new XmlTextSerializerReader(XmlReader.Create(source, settings));
        }

        /// <summary>
        /// Example: "my name" becomes "my_x0020_name".
        /// </summary>
        protected static string Encode(string name)
        {
            return XmlConvert.EncodeLocalName(name);
        }

        private class XmlTextSerializerWriter : XmlTextSerializationFormatter
        {
            private XmlWriter Writer;
            private bool Embedded;

            public XmlTextSerializerWriter(XmlWriter writer, bool embedded)
            {
                Writer = writer;
                Embedded = embedded;
            }

            public override void StartDocument()
            {
                if (!Embedded)
                    Writer.WriteStartDocument();
            }

            public override void EndDocument()
            {
                if (!Embedded)
                    Writer.WriteEndDocument();
            }

            public override void Comment(string comment)
            {
                Writer.WriteComment(comment);
            }

            public override void StartElement(string localName)
            {
                Writer.WriteStartElement(Encode(localName));
            }

            public override void EndElement()
            {
                Writer.WriteEndElement();
            }

            /// <summary>
            /// The name is written as given and the ref is left unchanged.
            /// </summary>
            public override void UnknownStartElement(ref string localName)
            {
                StartElement(localName);
            }

            public override void UnknownDataElement(ref string localName, ref string unknownDataElementData)
            {
                ElementString(localName, unknownDataElementData);
            }

            public override string Attribute(string localName, string value)
            {
                // A null value writes no attribute, so GetAttribute returns null for it on
                // reading.
                if (value != null)
                    Writer.WriteAttributeString(Encode(localName), value);
                return value;
            }

            public override object Attribute(string localName, object value, Type objectType)
            {
                // The converter's string is written, and the caller's object is returned
                // unchanged.
                Attribute(localName, TypeDescriptor.GetConverter(objectType).ConvertToString(null, Culture, value));
                return value;
            }

            public override string ElementString(string localName, string value)
            {
                StartElement(localName);
                // The Null attribute must be written before any text, while the start tag is still
                // open.
                if (value == null)
                    Writer.WriteAttributeString(NullAttribute, "true");
                else
                    Writer.WriteString(value);
                Writer.WriteEndElement();
                return value;
            }

            public override object ElementString(string localName, object value, Type objectType)
            {
                ElementString(localName, TypeDescriptor.GetConverter(objectType).ConvertToString(null, Culture, value));
                return value;
            }

            public override void Close()
            {
                Writer.Close();
            }
        }

        /// <summary>
        /// The reader stays on a start tag after StartElement, so that its attributes can be read,
        /// and enters the element at the next call. A node is read past only when the next one is
        /// needed, so nothing after the last element read is parsed.
        /// </summary>
        private class XmlTextSerializerReader : XmlTextSerializationFormatter
        {
            private XmlReader Reader;
            // One entry per entered element: true when it has an end tag to read.
            private Stack<bool> Open = new Stack<bool>();
            /// <summary>
            /// True from StartElement until the element is entered, so attributes can still be
            /// read.
            /// </summary>
            private bool OnStartTag;
            /// <summary>
            /// True when the current node has been used, so Reader.Read must run before the next
            /// node is looked at.
            /// </summary>
            private bool Consumed;

            public XmlTextSerializerReader(XmlReader reader)
            {
                Reader = reader;
            }

            /// <summary>
            /// Enters a pending start tag. Open records whether an end tag must later be read
            /// (false for "&lt;b/&gt;"), and the tag is marked consumed. With no pending tag,
            /// nothing happens.
            /// </summary>
            private void Enter()
            {
                if (OnStartTag)
                {
                    OnStartTag = false;
                    Open.Push(!Reader.IsEmptyElement);
                    Consumed = true;
                }
            }

            /// <summary>
            /// Reads past the current node only if it was consumed. MoveToContent then skips
            /// whitespace and declarations; on a fresh reader it also reads the first node.
            /// </summary>
            private void NextNode()
            {
                Enter();
                if (Consumed)
                {
                    Consumed = false;
                    Reader.Read();
                }
                Reader.MoveToContent();
            }

            private void NextElement()
            {
                NextNode();
                // An end tag here means the current element holds fewer children than the reader
                // asks for.
                if (Reader.NodeType != XmlNodeType.Element)
                    throw new XmlException("Element expected, found " + Reader.NodeType + " " + Reader.Name);
            }

            public override void StartDocument()
            {
            }

            public override void EndDocument()
            {
            }

            public override void Comment(string comment)
            {
            }

            public override void StartElement(string localName)
            {
                // Example: on "<a x='1'><b/></a>", the reader stops on "<a>" so Attribute("x")
                // returns "1"; the next call enters "a".
                NextElement();
                OnStartTag = true;
            }

            /// <summary>
            /// Example: for "&lt;b/&gt;" the pop is false and nothing is read. For "&lt;a&gt;", any
            /// unread children are skipped one subtree at a time up to "&lt;/a&gt;", which is
            /// marked consumed so the next call reads past it.
            /// </summary>
            public override void EndElement()
            {
                Enter();
                if (Open.Pop())
                {
                    NextNode();
                    while (Reader.NodeType != XmlNodeType.EndElement)
                    {
                        // The input ended before the element's end tag.
                        if (Reader.EOF)
                            throw new XmlException("Unexpected end of document");
                        Reader.Skip();
                        Reader.MoveToContent();
                    }
                    Consumed = true;
                }
            }

            public override void UnknownStartElement(ref string localName)
            {
                StartElement(localName);
                // The name is decoded back, so "my_x0020_name" gives "my name".
                localName = XmlConvert.DecodeName(Reader.LocalName);
            }

            public override void UnknownDataElement(ref string localName, ref string unknownDataElementData)
            {
                NextElement();
                localName = XmlConvert.DecodeName(Reader.LocalName);
                unknownDataElementData = ReadElementString();
            }

            public override string Attribute(string localName, string value)
            {
                // Attributes can be read only between StartElement and the next call.
                if (!OnStartTag)
                    throw new XmlException("Attribute " + localName + " read outside a start tag");
                return Reader.GetAttribute(Encode(localName));
            }

            public override object Attribute(string localName, object value, Type objectType)
            {
                // The value is ignored; the string read, or null when the attribute is absent,
                // goes to the converter.
                return ConvertFromString(objectType, Attribute(localName, ""));
            }

            public override string ElementString(string localName, string value)
            {
                NextElement();
                return ReadElementString();
            }

            public override object ElementString(string localName, object value, Type objectType)
            {
                return ConvertFromString(objectType, ElementString(localName, ""));
            }

            private string ReadElementString()
            {
                // The Null attribute must be read first, because the next call moves past the
                // element.
                bool is_null = Reader.GetAttribute(NullAttribute) == "true";
                // This reads the text and the end tag. Consumed stays false and nothing is pushed
                // on Open, so the next NextNode starts at the following node.
                string value = Reader.ReadElementContentAsString();
                return is_null ? null : value;
            }

            /// <summary>
            /// As in the binary format, "Infinity" and "-Infinity" map straight to the infinity of
            /// a double or float.
            /// </summary>
            private static object ConvertFromString(Type objectType, string stringValue)
            {
                if ((objectType == typeof(double)) || (objectType == typeof(float)))
                {
                    if (stringValue == "Infinity")
                        return (objectType == typeof(double)) ? (object)double.PositiveInfinity : (object)float.PositiveInfinity;
                    if (stringValue == "-Infinity")
                        return (objectType == typeof(double)) ? (object)double.NegativeInfinity : (object)float.NegativeInfinity;
                }
                // Other strings use the type's converter, e.g. "1.5" gives 1.5 as a double.
                return TypeDescriptor.GetConverter(objectType).ConvertFromString(null, Culture, stringValue);
            }

            public override void Close()
            {
                // This also closes the source stream, since CloseInput is set.
                Reader.Close();
            }
        }
    }
}
