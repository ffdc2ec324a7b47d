using System;
using System.IO;
using melretix.Serialization.Formatters;
using melretix.Drawing.Charts.Components;

namespace melretix.Serialization
{
	/// <summary>
	/// Serializer that reads or writes a compact binary form, with optional compression, through a
	/// SimpleBinarySerializationFormatter.
	/// </summary>
	public class SimpleBinarySerializer : Serializer
	{
		private SimpleBinarySerializationFormatter serializer;

		public SimpleBinarySerializer(Stream stream, string companyName, string applicationName, string documentTypeName, int applicationFormatVersion, int minimumSupportedFormatVersion,bool save, bool embedded)
			: base(stream, companyName, applicationName, documentTypeName, applicationFormatVersion, minimumSupportedFormatVersion,save, embedded) {
		}
		public SimpleBinarySerializer(Stream stream, string companyName, string applicationName, string documentTypeName, int applicationFormatVersion, int minimumSupportedFormatVersion,bool save)
			: base(stream, companyName, applicationName, documentTypeName, applicationFormatVersion, minimumSupportedFormatVersion,save) {
		}
		public SimpleBinarySerializer(Stream stream, string companyName, string applicationName, string documentTypeName, int applicationFormatVersion, int minimumSupportedFormatVersion,bool save, bool embedded, bool compress)
			: base(stream, companyName, applicationName, documentTypeName, applicationFormatVersion, minimumSupportedFormatVersion,save, embedded, compress) {
		}

		/// <summary>
		/// Company, application, document type and format version go to the formatter in both
		/// directions; only loading also gets the minimum supported version, so the reader can
		/// check a file's version against that range.
		/// </summary>
		protected override void CreateSerializationFormatter(Stream stream) {
			if(this.Saving) {
				this.serializer=SimpleBinarySerializationFormatter.Serializer(stream, this.Embedded, this.Compress, this.ApplicationFormatVersion, this.CompanyName, this.ApplicationName, this.DocumentTypeName);
			}
			else {
				this.serializer=SimpleBinarySerializationFormatter.Deserializer(stream, this.Embedded, this.Compress, this.ApplicationFormatVersion, this.MinimumSupportedFormatVersion, this.CompanyName, this.ApplicationName, this.DocumentTypeName);
			}
		}

		protected override void StartDocument() {
			this.serializer.StartDocument();
		}
		protected override void EndDocument() {
			this.serializer.EndDocument();
		}
		public override void Comment(string comment) {
			this.serializer.Comment(comment);
		}
		public override void StartElement(string localName) {
			this.serializer.StartElement(localName);
		}
		public override void EndElement() {
			this.serializer.EndElement();
		}

		/// <summary>
		/// Serializes/Deserializes an element with an unknown name.
		/// This operation works slightly differently when loading or
		/// saving.  When loading, "localName" is set to the name of
		/// the element that is about to be deserialized.  When saving,
		/// "localName" is the name of the element to serialize and
		/// cannot change.  Do not use this method in cases where the
		/// local name will change predictably when serializing or deserializing.
		/// </summary>
		/// <param name="localName">
		/// A unique element name to serialize/deserialize.  How this parameter
		/// is used depends on whether the operation is loading or saving.  When
		/// loading, "localName" is set to the name of the element that is about to
		/// be deserialized.  When saving, "localName" is the name of the element
		/// to serialize and cannot change.
		/// </param>
		public override void UnknownStartElement(ref string localName) {
			this.serializer.UnknownStartElement(ref localName);
		}
		public override void ExplicitStartElement(string localName) {
			// As in the XML serializer, the name goes in by reference but the value read back is
			// dropped.
			this.serializer.UnknownStartElement(ref localName);
		}
		protected override void UnknownDataElement(ref string localName, ref string unknownDataElementData) {
			this.serializer.UnknownDataElement(ref localName, ref unknownDataElementData);
		}

		public override string ElementAttribute(string localName, string value) {
			return this.serializer.Attribute(localName, value);
		}
		public override object ElementAttribute(string localName, object value, Type objectType) {
			return this.serializer.Attribute(localName, value, objectType);
		}

		public override string DataElement(string localName, string value) {
			return this.serializer.ElementString(localName, value);
		}
		protected override object DataElement(string localName, object value, Type objectType) {
			return this.serializer.ElementString(localName, value, objectType);
		}

		/// <summary>
		/// The base closes first, then the formatter.
		/// </summary>
		public override void Close() {
			base.Close ();
			this.serializer.Close ();
		}

		/// <summary>
		/// Unlike the XML serializer, the nested serializer keeps the compress flag the caller
		/// passes.
		/// </summary>
		protected override Serializer CreateCompatibleSerializer(Stream stream, bool embedded, bool compress) {
			return new SimpleBinarySerializer(stream, this.CompanyName, this.ApplicationName, this.DocumentTypeName, this.ApplicationFormatVersion, this.MinimumSupportedFormatVersion, this.Saving, embedded, compress);
		}

		/// <summary>
		/// A byte array is written as an element holding an IsNull flag and, only when that flag is
		/// false, the raw data; a null array therefore loads back as null rather than as an empty
		/// array.
		/// </summary>
		public override byte[] DataElement(string localName, byte[] bytes) {
			byte[] retval=bytes;

			// The element name here is the literal text "localName", not the parameter, so every
			// byte-array element is written under that same name.
			this.StartElement("localName");

			if(!this.DataElement("IsNull",(bytes==null))) {
				retval=this.serializer.ElementData("Byte Array", bytes);
			}
			else {
				retval=null;
			}

			this.EndElement();

			return retval;
		}
	}
}
