/*
 * Property attribute carrying an optional property name; the parameterless constructor stores an
 * empty string rather than null.
 */
using System;

namespace melretix.Application.Framework.Documents{
  [AttributeUsage(AttributeTargets.Property)] 
  [Serializable()]
  public class DocumentBoundAttribute : Attribute {
    private string m_propertyName;

    public DocumentBoundAttribute() {
      m_propertyName = "";
    }

    public DocumentBoundAttribute(string propertyName) {
      m_propertyName = propertyName;
    }


    public string PropertyName {
      get {
        return m_propertyName;
      }
    }
  }
}
