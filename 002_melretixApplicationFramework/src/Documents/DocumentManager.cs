using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;

using melretix.Application.Framework.Documents.Collections;
using melretix.Collections.Specialized;

namespace melretix.Application.Framework.Documents
{
	/// <summary>
	/// Knows the registered document types and the documents that are open, and creates, loads
	/// and saves documents in the storage their type declares.
	/// </summary>
	public class DocumentManager
	{
		private static TypeCollection _document_types = new TypeCollection();
		private static DocumentCollection _opened_documents = new DocumentCollection();

		/// <summary>
		/// The document types the application can create and open.
		/// </summary>
		public static TypeCollection DocumentTypes
		{
			get { return _document_types; }
		}

		/// <summary>
		/// The documents created or loaded from their files and not closed yet; a frame that
		/// closes takes its document out.
		/// </summary>
		public static DocumentCollection OpenedDocuments
		{
			get { return _opened_documents; }
		}

		/// <summary>
		/// The storage declared by the type's DocumentStorageTypeAttribute, Binary without one.
		/// </summary>
		public static DocumentStorageType GetStorageType(Type documentType)
		{
			object[] attributes = documentType.GetCustomAttributes(typeof(DocumentStorageTypeAttribute), true);
			if (attributes.Length > 0)
				return ((DocumentStorageTypeAttribute)attributes[0]).Type;
			return DocumentStorageType.Binary;
		}

		/// <summary>
		/// A new, untitled document of that type, added to OpenedDocuments.
		/// </summary>
		public static Document NewDocument(Type documentType)
		{
			Document document = ResolvingActivator.CreateInstance(documentType) as Document;
			if (document != null)
				OpenedDocuments.Add(document);
			return document;
		}

		/// <summary>
		/// Loads the file as the registered document type whose MIME extensions hold the file's
		/// extension, and adds it to OpenedDocuments; null when no type has that extension.
		/// </summary>
		public static Document Load(string path)
		{
			string extension = Path.GetExtension(path);
			foreach (Type type in DocumentTypes)
			{
				foreach (MimeTypeAttribute mimeType in type.GetCustomAttributes(typeof(MimeTypeAttribute), true))
				{
					foreach (string ext in mimeType.Extensions)
					{
						if (string.Compare(extension, ext, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
						{
							Document document = Load(path, type);
							OpenedDocuments.Add(document);
							return document;
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Reads a document of that type from the file; it comes back unmodified, with the file's
		/// path.
		/// </summary>
		public static Document Load(string path, Type documentType)
		{
			Document document;
			using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
			{
				if (GetStorageType(documentType) == DocumentStorageType.XML)
					document = (Document)new XmlSerializer(documentType).Deserialize(stream);
				else
					document = (Document)new BinaryFormatter().Deserialize(stream);
			}
			document.SetFullPath(path);
			document.SetDocumentUnmodified();
			document.OnLoaded(EventArgs.Empty);
			return document;
		}

		public static void Save(Document document, string path)
		{
			Save(document, path, true);
		}

		/// <summary>
		/// Writes the document to the file; with setPath the document takes that path and becomes
		/// unmodified, without it (a template) the document is left as it was.
		/// </summary>
		public static void Save(Document document, string path, bool setPath)
		{
			using (FileStream stream = new FileStream(path, FileMode.Create))
			{
				if (GetStorageType(document.GetType()) == DocumentStorageType.XML)
					new XmlSerializer(document.GetType()).Serialize(stream, document);
				else
					new BinaryFormatter().Serialize(stream, document);
			}
			if (setPath)
			{
				document.SetFullPath(path);
				document.SetDocumentUnmodified();
			}
		}
	}
}
