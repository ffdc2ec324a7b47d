using System;
namespace melretix.Application.Framework.Documents
{
	/// <summary>
	/// This attribute is added to View classes.
	/// </summary>
	[Serializable, AttributeUsage(AttributeTargets.Class)]
	public class DocumentViewAttribute : Attribute
	{
		Type m_documentType;
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="documentType"></param>
		public DocumentViewAttribute(Type documentType)
		{
			// The type is stored as given. A null type is not rejected.
			m_documentType = documentType;
		}
		/// <summary>
		/// Gets the view's document type.
		/// </summary>
		public Type DocumentType
		{
			get
			{
				return m_documentType;
			}
		}
	}
}
