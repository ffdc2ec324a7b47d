/*
 * Writes and reads a positional binary stream through one abstract contract, so the same sequence
 * of calls can either save or load a document. Serializer and Deserializer build the concrete
 * writer or reader. They first handle an optional uncompressed header (format tag, compression
 * flag, format version and three name strings), then optionally wrap the stream in GZip. Names
 * passed as localName are not stored, except by the unknown-element calls. Each value is a 'N' or
 * 'V' marker followed by its data, so loading only works if the reader calls the same methods in
 * the same order as the writer did.
 */
using System;
using System.Globalization;
using System.IO;
using System.ComponentModel;
using System.IO.Compression;

namespace melretix.Serialization.Formatters
{
    /// <summary>
    /// Both concrete subclasses are private, so instances come only from Serializer and
    /// Deserializer.
    /// </summary>
    public abstract class SimpleBinarySerializationFormatter
    {
        #region SimpleBinarySerializationFormatter - Contract for SimpleBinarySerializerWriter and SimpleBinarySerializerReader classes

        public abstract void StartDocument();

        public abstract void EndDocument();

        public abstract void Comment(string comment);

        public abstract void StartElement(string localName);

        public abstract void EndElement();

        /// <summary>
        /// localName is passed by ref so the reader can hand back the name it read, while the
        /// writer writes the caller's name.
        /// </summary>
        public abstract void UnknownStartElement(ref string localName);

        public abstract void UnknownDataElement(ref string localName, ref string unknownDataElementData);

        /// <summary>
        /// One call serves both directions: the writer returns its input unchanged and the reader
        /// returns what it read. For example, x = f.Attribute("x", x) leaves x as it is when saving
        /// and replaces it when loading.
        /// </summary>
        public abstract string Attribute(string localName, string value);

        public abstract object Attribute(string localName, object value, Type objectType);

        public abstract string ElementString(string localName, string value);

        public abstract object ElementString(string localName, object value, Type objectType);

        public abstract byte[] ElementData(string localName, byte[] value);

        public abstract void Close();

        /// <summary>
        /// True for the writer and false for the reader; Loading and Saving are derived from it.
        /// </summary>
        public abstract bool Serializing { get; }

        #endregion

        public bool Loading
        {
            get
            {
                return !Serializing;
            }
        }

        public bool Saving
        {
            get
            {
                return Serializing;
            }
        }

        /// <summary>
        /// Header strings are written with BinaryWriter.Write(string), each as a length prefix plus
        /// UTF-8 bytes. They stay uncompressed even when compress is true, because the GZip wrapper
        /// is added only afterwards.
        /// </summary>
        public static SimpleBinarySerializationFormatter Serializer(Stream destination, bool embedded, bool compress, int applicationFormatVersion, string companyName, string applicationName, string documentTypeName)
        {
            BinaryWriter binaryWriter = new BinaryWriter(destination, System.Text.Encoding.UTF8);

            if (!embedded)
            {
                // Deserializer checks this tag first and rejects any stream that does not start
                // with it.
                binaryWriter.Write("SBS"); // Tag identifying the format - Simple Binary Serializaion

                if (compress)
                {
                    binaryWriter.Write("C"); // Compressed
                    binaryWriter.Write("GZip");  // Tag identifying the compression algorithm
                }
                else
                {
                    binaryWriter.Write("U"); // Uncompressed
                }

                // The version is stored as text rather than as an int, and Deserializer parses it
                // back with int.Parse.
                binaryWriter.Write(applicationFormatVersion.ToString()); // Format version
                binaryWriter.Write(companyName);
                binaryWriter.Write(applicationName);
                binaryWriter.Write(documentTypeName);
            }

            // Compression is applied in embedded mode too, where no header records it, so the
            // reader must be created with the same compress flag.
            if (compress)
            {
                GZipStream zipStream = new GZipStream(destination, CompressionMode.Compress);
                destination = zipStream;
            }

            // A second BinaryWriter is made over the possibly wrapped stream so that payload
            // writes pass through GZip; the header writer above is not used again.
            return new SimpleBinarySerializerWriter(new BinaryWriter(destination, System.Text.Encoding.UTF8), embedded);
        }

        /// <summary>
        /// Checks the header in the order Serializer wrote it. Throws NotSupportedException on a
        /// wrong tag, an unknown compression name, or a version outside the supported range.
        /// </summary>
        public static SimpleBinarySerializationFormatter Deserializer(Stream source, bool embedded, bool compress, int applicationFormatVersion, int minimumSupportedFormatVersion, string companyName, string applicationName, string documentTypeName)
        {
            BinaryReader binaryReader = new BinaryReader(source, System.Text.Encoding.UTF8);

            bool doCompress = false;

            // With no header to read, the caller's compress flag alone decides whether the payload
            // is decompressed.
            if (embedded)
            {
                doCompress = compress; // Just to silence the compiler
            }
            else
            {
                if (binaryReader.ReadString() != "SBS") // Tag identifying the format - Simple Binary Serializaion
                    throw new NotSupportedException("Unsupported file format");

                // Any flag other than "C" is taken as uncompressed, and only after "C" is an
                // algorithm name read.
                if (binaryReader.ReadString() == "C")
                {
                    // Compressed
                    doCompress = true;

                    if (binaryReader.ReadString() != "GZip")
                        throw new NotSupportedException("Unsupported compression algorithm");
                }

                // Accepted versions run from minimumSupportedFormatVersion to
                // applicationFormatVersion inclusive. With 3 and 5, a file at version 4 or 5
                // loads, 6 throws as too new and 2 throws as too old. A non-numeric version string
                // makes int.Parse throw FormatException.
                int readFormatVersion = int.Parse(binaryReader.ReadString()); // Format version

                // Check whether we must support this format
                if (readFormatVersion > applicationFormatVersion)
                {
                    throw new NotSupportedException("Can't read file, created by more recent version of this program");
                }
                else if (readFormatVersion < minimumSupportedFormatVersion)
                {
                    throw new NotSupportedException("Can't read file, created by some lower version of this program");
                }

                // These three strings are read so that the stream is positioned at the payload;
                // their values are not compared with the arguments.
                string readCompanyName = binaryReader.ReadString();
                string readApplicationName = binaryReader.ReadString();
                string readDocumentTypeName = binaryReader.ReadString();
            }

            // Mirrors Serializer: the payload reader wraps the GZip stream, so everything after
            // the header is decompressed.
            if (doCompress)
            {
                GZipStream zipStream = new GZipStream(source, CompressionMode.Decompress);
                source = zipStream;
            }

            return new SimpleBinarySerializerReader(new BinaryReader(source, System.Text.Encoding.UTF8), embedded);
        }

        /// <summary>
        /// Writes each value straight to BinaryWriter; the structural calls write nothing.
        /// </summary>
        private class SimpleBinarySerializerWriter: SimpleBinarySerializationFormatter
        {
            public BinaryWriter BinaryWriter;
            protected bool Embedded;
            /// <summary>
            /// The invariant culture keeps converted text independent of regional settings and
            /// matches the Culture the reader parses with.
            /// </summary>
            protected CultureInfo Culture = CultureInfo.InvariantCulture;

            public SimpleBinarySerializerWriter(BinaryWriter binaryWriter, bool embedded)
            {
                BinaryWriter = binaryWriter;
                Embedded = embedded;
            }

            public override void Comment(string comment)
            {
                BinaryWriter.Write(comment);
            }

            public override void StartDocument()
            {
            }

            public override void EndDocument()
            {
            }

            public override void StartElement(string localName)
            {
            }

            public override void EndElement()
            {
            }

            public override void UnknownStartElement(ref string localName)
            {
                // The only writer call that stores a name, written as a length-prefixed string.
                BinaryWriter.Write(localName);
            }

            public override void UnknownDataElement(ref string localName, ref string unknownDataElementData)
            {
                // Writes the name, then 'N' for null data, or 'V' followed by the data string.
                UnknownStartElement(ref localName);

                if (unknownDataElementData == null)
                {
                    BinaryWriter.Write('N');    // No data
                }
                else
                {
                    BinaryWriter.Write('V');    // Some value
                    BinaryWriter.Write(unknownDataElementData);
                }

                EndElement();
            }

            /// <summary>
            /// Writes attribute containing string value
            /// </summary>
            /// <param name="localName"></param>
            /// <param name="value"></param>
            public override string Attribute(string localName, string value)
            {
                // Layout is one marker char and, after 'V', the length-prefixed string. With the
                // UTF-8 writer, "abc" takes 5 bytes: 'V', length 3, then three bytes. Null and
                // empty strings stay distinct.
                if (value == null)
                {
                    BinaryWriter.Write('N');    // No attribute
                }
                else
                {
                    BinaryWriter.Write('V');    // Some value
                    BinaryWriter.Write(value);
                }

                return value;
            }

            /// <summary>
            /// Writes attribute containing value in specified value type
            /// </summary>
            /// <param name="localName"></param>
            /// <param name="value"></param>
            /// <param name="objectType"></param>
            public override object Attribute(string localName, object value, Type objectType)
            {
                // The value is turned into text by the TypeConverter registered for objectType, in
                // the invariant culture, and then stored exactly like a string attribute.
                Attribute(localName, TypeDescriptor.GetConverter(objectType).ConvertToString(null, Culture, value));

                return value;
            }

            /// <summary>
            /// Writes element containing string value
            /// </summary>
            /// <param name="localName"></param>
            /// <param name="value"></param>
            public override string ElementString(string localName, string value)
            {
                // Same layout as the string Attribute, so on disk elements and attributes look
                // alike and only call order tells them apart.
                if (value == null)
                {
                    BinaryWriter.Write('N');    // No data
                }
                else
                {
                    BinaryWriter.Write('V');    // Some value
                    BinaryWriter.Write(value);
                }

                return value;
            }
            /// <summary>
            /// Writes element containing value in specified value type
            /// </summary>
            /// <param name="localName"></param>
            /// <param name="value"></param>
            /// <param name="objectType"></param>
            public override object ElementString(string localName, object value, Type objectType)
            {
                ElementString(localName, TypeDescriptor.GetConverter(objectType).ConvertToString(null, Culture, value));

                return value;
            }

            /// <summary>
            /// Writes element that contains binary data
            /// </summary>
            /// <param name="localName"></param>
            /// <param name="value"></param>
            public override byte[] ElementData(string localName, byte[] value)
            {
                // Layout is the marker, then for 'V' a 4-byte little-endian length and the raw
                // bytes: a 4-byte array takes 1 + 4 + 4 = 9 bytes. An empty array is written as
                // 'V' with length 0, unlike null.
                if (value == null)
                {
                    BinaryWriter.Write('N');    // No data
                }
                else
                {
                    BinaryWriter.Write('V');    // Some data
                    int numberOfBytes = value.Length;
                    BinaryWriter.Write(numberOfBytes);
                    BinaryWriter.Write(value);

                }

                return value;
            }

            public override void Close()
            {
                // Closing the BinaryWriter also closes the stream it wraps; when compressing, that
                // is the GZipStream, whose close writes out the remaining compressed data.
                BinaryWriter.Close();
            }

            public override bool Serializing
            {
                get
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Consumes the stream in the exact order the writer produced it; localName and value
        /// arguments are ignored except where passed by ref.
        /// </summary>
        private class SimpleBinarySerializerReader: SimpleBinarySerializationFormatter
        {
            public BinaryReader BinaryReader;
            protected bool Embedded;
            protected CultureInfo Culture = CultureInfo.InvariantCulture;

            public SimpleBinarySerializerReader(BinaryReader binaryReader, bool embedded)
            {
                BinaryReader = binaryReader;
                Embedded = embedded;
            }

            public override void StartDocument()
            {
            }

            public override void EndDocument()
            {
            }

            public override void Comment(string comment)
            {
                // Comments are stored as bare strings with no marker, so this read must line up
                // with a Comment call on the writer side.
                BinaryReader.ReadString(); // Discard the comment
            }

            public override void StartElement(string localName)
            {
            }

            public override void EndElement()
            {
            }

            public override void UnknownStartElement(ref string localName)
            {
                // Replaces the caller's localName with the name stored in the stream.
                localName = BinaryReader.ReadString();
            }

            public override void UnknownDataElement(ref string localName, ref string unknownDataElementData)
            {
                UnknownStartElement(ref localName);

                // Any marker other than 'V' yields null, so 'N' and any unexpected char behave the
                // same.
                if (BinaryReader.ReadChar() == 'V') // Some value?
                {
                    unknownDataElementData = BinaryReader.ReadString();
                }
                else
                {
                    unknownDataElementData = null;
                }

                EndElement();
            }

            /// <summary>
            /// Reads attribute containing string value
            /// </summary>
            /// <param name="localName"></param>
            /// <param name="value"></param>
            public override string Attribute(string localName, string value)
            {
                // Returns null after 'N', which keeps an absent value distinct from an empty
                // string.
                if (BinaryReader.ReadChar() == 'V') // Some value?
                {
                    return BinaryReader.ReadString();
                }
                else
                {
                    return null;
                }
            }

            /// <summary>
            /// Reads attribute containing value in specified value type
            /// </summary>
            /// <param name="localName"></param>
            /// <param name="value"></param>
            /// <param name="objectType"></param>
            public override object Attribute(string localName, object value, Type objectType)
            {
                // Reads the text through the string overload, whose second argument the reader
                // ignores, and converts it back with the type's TypeConverter in the invariant
                // culture.
                string stringValue = Attribute(localName, "");

                // For double and float, "Infinity" and "-Infinity" map straight to the matching
                // infinity without the converter; for example, "-Infinity" with typeof(float)
                // gives float.NegativeInfinity. Any other text goes to the converter.
                if ((objectType == typeof(double)) || (objectType == typeof(float)))
                {
                    if (stringValue == "Infinity")
                    {
                        return (objectType == typeof(double)) ? (object)double.PositiveInfinity : (object)float.PositiveInfinity;
                    }
                    else if (stringValue == "-Infinity")
                    {
                        return (objectType == typeof(double)) ? (object)double.NegativeInfinity : (object)float.NegativeInfinity;
                    }
                    else
                    {
                        return TypeDescriptor.GetConverter(objectType).ConvertFromString(null, Culture, stringValue);
                    }
                }

                return TypeDescriptor.GetConverter(objectType).ConvertFromString(null, Culture, stringValue);
            }

            /// <summary>
            /// Reads element containing string value
            /// </summary>
            /// <param name="localName"></param>
            /// <param name="value"></param>
            public override string ElementString(string localName, string value)
            {
                if (BinaryReader.ReadChar() == 'V') // Some value
                {
                    return BinaryReader.ReadString();
                }
                else
                {
                    return null;
                }
            }


            /// <summary>
            /// Reads element containing value in specified value type
            /// </summary>
            /// <param name="localName"></param>
            /// <param name="value"></param>
            /// <param name="objectType"></param>
            public override object ElementString(string localName, object value, Type objectType)
            {
                // Same conversion as the typed Attribute reader; the two differ only in which
                // string method reads the text.
                string stringValue = ElementString(localName, "");

                if ((objectType == typeof(double)) || (objectType == typeof(float)))
                {
                    if (stringValue == "Infinity")
                    {
                        return (objectType == typeof(double)) ? (object)double.PositiveInfinity : (object)float.PositiveInfinity;
                    }
                    else if (stringValue == "-Infinity")
                    {
                        return (objectType == typeof(double)) ? (object)double.NegativeInfinity : (object)float.NegativeInfinity;
                    }
                    else
                    {
                        return TypeDescriptor.GetConverter(objectType).ConvertFromString(null, Culture, stringValue);
                    }
                }

                return TypeDescriptor.GetConverter(objectType).ConvertFromString(null, Culture, stringValue);
            }

            /// <summary>
            /// Reads element that contains binary data
            /// </summary>
            /// <param name="localName"></param>
            /// <param name="value"></param>
            public override byte[] ElementData(string localName, byte[] value)
            {
                if (BinaryReader.ReadChar() == 'V') // Some data
                {
                    // ReadBytes returns fewer bytes than numberOfBytes if the stream ends early,
                    // so truncated data yields a short array rather than an exception.
                    int numberOfBytes = BinaryReader.ReadInt32();

                    return BinaryReader.ReadBytes(numberOfBytes);
                }
                else
                {
                    return null;
                }
            }

            public override void Close()
            {
                // Closing the reader also closes the wrapped stream, including the source behind a
                // GZipStream.
                BinaryReader.Close();
            }

            public override bool Serializing
            {
                get
                {
                    return false;
                }
            }
        }
    }
}
