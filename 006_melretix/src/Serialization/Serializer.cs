using System;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using melretix.Application.PlugIns;

namespace melretix.Serialization
{
	public delegate void CustomSerializableTypeNotFound(object sender, CustomSerializableTypeNotFoundArgs e);

	/// <summary>
	/// Base of the serializers. One instance either writes (Saving) or reads (Loading) a stream, and
	/// the same calls serve both directions: every element call takes the value to write and
	/// returns the value read (or the value written). A document that is not embedded is wrapped
	/// in a root element named after the application, carrying the company, the document type and
	/// the format version.
	/// </summary>
	public abstract class Serializer
	{
		private static CustomSerializableAttributeToPlugInInfoAssociation _types;

		private readonly bool _save;
		private readonly bool _embedded;
		private readonly bool _compress;
		private readonly string _company_name;
		private readonly string _application_name;
		private readonly string _document_type_name;
		private readonly int _application_format_version;
		private readonly int _minimum_supported_format_version;
		private int _actual_format_version;

		public event CustomSerializableTypeNotFound CustomSerializableTypeNotFound;

		protected Serializer(Stream stream, string companyName, string applicationName, string documentTypeName, int applicationFormatVersion, int minimumSupportedFormatVersion, bool save)
			: this(stream, companyName, applicationName, documentTypeName, applicationFormatVersion, minimumSupportedFormatVersion, save, false) {
		}

		protected Serializer(Stream stream, string companyName, string applicationName, string documentTypeName, int applicationFormatVersion, int minimumSupportedFormatVersion, bool save, bool embedded)
			: this(stream, companyName, applicationName, documentTypeName, applicationFormatVersion, minimumSupportedFormatVersion, save, embedded, false) {
		}

		protected Serializer(Stream stream, string companyName, string applicationName, string documentTypeName, int applicationFormatVersion, int minimumSupportedFormatVersion, bool save, bool embedded, bool compress) {
			_save = save;
			_embedded = embedded;
			_compress = compress;
			_company_name = companyName;
			_application_name = applicationName;
			_document_type_name = documentTypeName;
			_application_format_version = applicationFormatVersion;
			_minimum_supported_format_version = minimumSupportedFormatVersion;
			_actual_format_version = applicationFormatVersion;

			CreateSerializationFormatter(stream);
			StartDocument();

			if (!embedded) {
				StartElement(applicationName);
				ElementAttribute("Company", companyName);
				ElementAttribute("Document", documentTypeName);
				_actual_format_version = (int)ElementAttribute("FormatVersion", applicationFormatVersion, typeof(int));

				if (_actual_format_version > applicationFormatVersion)
					throw new NotSupportedException("Can't read file, created by more recent version of this program");
				if (_actual_format_version < minimumSupportedFormatVersion)
					throw new NotSupportedException("Can't read file, created by some lower version of this program");
			}
		}

		#region Properties

		public bool Saving { get { return _save; } }
		public bool Loading { get { return !_save; } }
		protected bool Embedded { get { return _embedded; } }
		protected bool Compress { get { return _compress; } }
		protected string CompanyName { get { return _company_name; } }
		protected string ApplicationName { get { return _application_name; } }
		protected string DocumentTypeName { get { return _document_type_name; } }
		protected int ApplicationFormatVersion { get { return _application_format_version; } }
		protected int MinimumSupportedFormatVersion { get { return _minimum_supported_format_version; } }

		/// <summary>
		/// The format version of the stream: the one read when loading, the application's when
		/// saving. An embedded serializer made for an element takes it from its parent.
		/// </summary>
		public int ActualFormatVersion { get { return _actual_format_version; } }

		#endregion Properties

		#region Contract of the formats

		protected abstract void CreateSerializationFormatter(Stream stream);
		protected abstract void StartDocument();
		protected abstract void EndDocument();
		public abstract void Comment(string comment);
		public abstract void StartElement(string localName);
		public abstract void EndElement();
		public abstract void UnknownStartElement(ref string localName);
		public abstract void ExplicitStartElement(string localName);
		protected abstract void UnknownDataElement(ref string localName, ref string unknownDataElementData);
		public abstract string ElementAttribute(string localName, string value);
		public abstract object ElementAttribute(string localName, object value, Type objectType);
		public abstract string DataElement(string localName, string value);
		protected abstract object DataElement(string localName, object value, Type objectType);
		protected abstract Serializer CreateCompatibleSerializer(Stream stream, bool embedded, bool compress);

		#endregion Contract of the formats

		/// <summary>
		/// Ends the root element of a document that is not embedded, then the document.
		/// </summary>
		public virtual void Close() {
			if (!_embedded)
				EndElement();
			EndDocument();
		}

		#region Typed values

		public T ElementAttribute<T>(string localName, T value) {
			return (T)ElementAttribute(localName, (object)value, typeof(T));
		}

		/// <summary>
		/// A value of a type that is ICustomSerializable (or that is such an object) goes through
		/// DataElement(string, ICustomSerializable), a string through DataElement(string, string),
		/// which keeps a null; any other through its type converter.
		/// </summary>
		public T DataElement<T>(string localName, T value) {
			if (value is ICustomSerializable || typeof(ICustomSerializable).IsAssignableFrom(typeof(T)))
				return (T)(object)DataElement(localName, (ICustomSerializable)(object)value);
			if (typeof(T) == typeof(string))
				return (T)(object)DataElement(localName, (string)(object)value);
			return (T)DataElement(localName, (object)value, typeof(T));
		}

		public Enum DataElement(string localName, Enum value, Type enumType) {
			return (Enum)DataElement(localName, (object)value, enumType);
		}

		/// <summary>
		/// Bytes are held as Base64 text; a null array stays null.
		/// </summary>
		public virtual byte[] DataElement(string localName, byte[] bytes) {
			string text = DataElement(localName, bytes == null ? null : Convert.ToBase64String(bytes));
			return text == null ? null : Convert.FromBase64String(text);
		}

		/// <summary>
		/// Carries an element of unknown content as bytes, so a substitute can write back unchanged
		/// what an ExplicitDataElement wrote.
		/// </summary>
		public void UnknownDataElement(ref string localName, ref byte[] unknownDataElementData) {
			string text = unknownDataElementData == null ? null : Convert.ToBase64String(unknownDataElementData);
			UnknownDataElement(ref localName, ref text);
			if (Loading)
				unknownDataElementData = text == null ? null : Convert.FromBase64String(text);
		}

		#endregion Typed values

		#region Custom serializable objects

		/// <summary>
		/// Writes or reads an object of any ICustomSerializable class: the element carries the
		/// class's serialization name as its "Type" attribute and holds an element named after the
		/// class with the object's own data. When loading, the class is found by that name among
		/// the cached plug-ins and built with its constructor taking a Serializer (or its default
		/// constructor, then Serialize). When it is not found, CustomSerializableTypeNotFound asks
		/// for a substitute, which reads the element named after the class itself and is saved back
		/// under the same name.
		/// </summary>
		public ICustomSerializable DataElement(string localName, ICustomSerializable value) {
			StartElement(localName);

			ICustomSerializableSubstitute substitute = value as ICustomSerializableSubstitute;
			string serialization_name = null;
			if (Saving && value != null)
				serialization_name = substitute != null ? substitute.SerializationName : GetSerializationName(value.GetType());

			serialization_name = ElementAttribute("Type", serialization_name);

			if (Saving) {
				if (substitute != null) {
					value.Serialize(this);
				}
				else if (value != null) {
					string class_name = value.GetType().Name;
					UnknownStartElement(ref class_name);
					value.Serialize(this);
					EndElement();
				}
			}
			else if (serialization_name == null) {
				value = null;
			}
			else {
				Type type = FindType(serialization_name);
				if (type != null) {
					string class_name = null;
					UnknownStartElement(ref class_name);
					value = CreateInstance(type);
					EndElement();
				}
				else {
					CustomSerializableTypeNotFoundArgs args = new CustomSerializableTypeNotFoundArgs(new CustomSerializableAttribute(serialization_name), serialization_name);
					if (CustomSerializableTypeNotFound != null)
						CustomSerializableTypeNotFound(this, args);
					if (args.Substitute == null)
						throw new TypeLoadException("No class is registered with serialization name " + serialization_name + " and no substitute was given");
					value = args.Substitute;
					value.Serialize(this);
				}
			}

			EndElement();
			return value;
		}

		/// <summary>
		/// Like DataElement(string, ICustomSerializable), but the object is written through an
		/// embedded serializer of the same format and held as one unknown data element, so a
		/// reader that does not know the object can carry it as bytes (UnknownDataElement).
		/// </summary>
		public ICustomSerializable ExplicitDataElement(string localName, ICustomSerializable value) {
			string name = localName;
			string data = null;
			MemoryStream stream;
			Serializer embedded;

			if (Saving) {
				stream = new MemoryStream();
				embedded = CreateEmbeddedSerializer(stream);
				embedded.DataElement(localName, value);
				embedded.Close();
				data = Convert.ToBase64String(stream.ToArray());
			}

			UnknownDataElement(ref name, ref data);

			if (Loading) {
				stream = new MemoryStream(Convert.FromBase64String(data));
				embedded = CreateEmbeddedSerializer(stream);
				value = embedded.DataElement(localName, (ICustomSerializable)null);
				embedded.Close();
			}
			return value;
		}

		private Serializer CreateEmbeddedSerializer(Stream stream) {
			Serializer serializer = CreateCompatibleSerializer(stream, true, false);
			serializer._actual_format_version = _actual_format_version;
			serializer.CustomSerializableTypeNotFound = CustomSerializableTypeNotFound;
			return serializer;
		}

		private static string GetSerializationName(Type type) {
			CustomSerializableAttribute attribute = (CustomSerializableAttribute)Attribute.GetCustomAttribute(type, typeof(CustomSerializableAttribute), true);
			if (attribute == null)
				throw new ArgumentException("Class " + type.FullName + " has no CustomSerializable attribute");
			return attribute.SerializationName;
		}

		/// <summary>
		/// Looks the name up among the classes of the plug-in cache that carry a
		/// CustomSerializable attribute; the map is built at the first lookup.
		/// </summary>
		private static Type FindType(string serializationName) {
			PlugInInfo info;
			lock (typeof(Serializer)) {
				if (_types == null)
					_types = new CustomSerializableAttributeToPlugInInfoAssociation();
				info = _types[new CustomSerializableAttribute(serializationName)];
			}
			return info == null ? null : info.GetPlugInType();
		}

		private ICustomSerializable CreateInstance(Type type) {
			ConstructorInfo constructor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new Type[] { typeof(Serializer) }, null);
			if (constructor != null) {
				// The error of a nested load surfaces as itself, not wrapped once per level.
				try {
					return (ICustomSerializable)constructor.Invoke(new object[] { this });
				}
				catch (TargetInvocationException e) {
					ExceptionDispatchInfo.Capture(e.InnerException).Throw();
					throw;
				}
			}

			ICustomSerializable value = (ICustomSerializable)ResolvingActivator.CreateInstance(type, true);
			value.Serialize(this);
			return value;
		}

		#endregion Custom serializable objects
	}
}
