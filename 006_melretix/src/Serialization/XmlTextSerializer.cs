using System;
using System.IO;
using melretix.Serialization.Formatters;
using melretix.Drawing.Charts.Components;

namespace melretix.Serialization
{
	/// <summary>
	/// Serializer that reads or writes the document as XML text, forwarding every element,
	/// attribute and comment call to an XmlTextSerializationFormatter chosen by the Saving flag.
	/// </summary>
	public class XmlTextSerializer : Serializer
	{
		private XmlTextSerializationFormatter serializer;

		public XmlTextSerializer(Stream stream, string companyName, string applicationName, string documentTypeName, int applicationFormatVersion, int minimumSupportedFormatVersion,bool save, bool embedded)
			: base(stream, companyName, applicationName, documentTypeName, applicationFormatVersion, minimumSupportedFormatVersion,save, embedded) {
		}

		public XmlTextSerializer(Stream stream, string companyName, string applicationName, string documentTypeName, int applicationFormatVersion, int minimumSupportedFormatVersion, bool save)
			: base(stream, companyName, applicationName, documentTypeName, applicationFormatVersion, minimumSupportedFormatVersion, save) {
		}

		/// <summary>
		/// The formatter is built in one direction only, so a single instance either writes or
		/// reads a stream and never both.
		/// </summary>
		protected override void CreateSerializationFormatter(Stream stream) {
			if(this.Saving) {
				serializer=XmlTextSerializationFormatter.Serializer(stream, this.Embedded);
			}
			else {
				serializer=XmlTextSerializationFormatter.Deserializer(stream, this.Embedded);
			}
		}

		protected override void StartDocument() {
			serializer.StartDocument();
		}
		protected override void EndDocument() {
			serializer.EndDocument();
		}
		public override void Comment(string comment) {
			serializer.Comment(comment);
		}
		public override void StartElement(string localName) {
			serializer.StartElement(localName);
		}
		public override void EndElement() {
			serializer.EndElement();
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
			serializer.UnknownStartElement(ref localName);
		}
		public override void ExplicitStartElement(string localName) {
			// An explicit element is passed by reference to the unknown-element call, so when
			// loading the read name lands in the local copy and the caller never sees it.
			serializer.UnknownStartElement(ref localName);
		}
		protected override void UnknownDataElement(ref string localName, ref string unknownDataElementData) {
			serializer.UnknownDataElement(ref localName, ref unknownDataElementData);
		}

		public override string ElementAttribute(string localName, string value) {
			return serializer.Attribute(localName, value);
		}
		public override object ElementAttribute(string localName, object value, Type objectType) {
			return serializer.Attribute(localName, value, objectType);
		}

		public override string DataElement(string localName, string value) {
			return serializer.ElementString(localName, value);
		}
		protected override object DataElement(string localName, object value, Type objectType) {
			return serializer.ElementString(localName, value, objectType);
		}

		/// <summary>
		/// The base is closed before the formatter, so anything the base still writes on close goes
		/// through a formatter that is still open.
		/// </summary>
		public override void Close() {
			base.Close ();
			this.serializer.Close ();
		}

		/// <summary>
		/// The compress flag is not passed on, because the XML serializer has no constructor that
		/// takes it; the nested serializer keeps this one's identity, versions and direction.
		/// </summary>
		protected override Serializer CreateCompatibleSerializer(Stream stream, bool embedded, bool compress) {
			return new XmlTextSerializer(stream, this.CompanyName, this.ApplicationName, this.DocumentTypeName, this.ApplicationFormatVersion, this.MinimumSupportedFormatVersion, this.Saving, embedded);
		}
	}
}
