/*
 * Class attribute recording one DocumentStorageType value, set at construction and exposed
 * read-only through Type.
 */
using System;

namespace melretix.Application.Framework.Documents{
  [AttributeUsage(AttributeTargets.Class)] 
  [Serializable()]
  public class DocumentStorageTypeAttribute : Attribute {
    private DocumentStorageType m_type;

    public DocumentStorageTypeAttribute(DocumentStorageType type) {
      m_type = type;
    }

    public DocumentStorageType Type
    {
      get { return m_type; }
    }
  }
}
