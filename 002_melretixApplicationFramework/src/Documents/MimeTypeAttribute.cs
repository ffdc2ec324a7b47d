/*
 * Declares one document format for a class, and a class may carry several. MimeType and Extension
 * each accept "*", which makes that value be looked up in the registry from the other one. The
 * MIME type comes from the "Content Type" value of the listed extension keys. The extensions come
 * from scanning every dot-prefixed key under Registry.ClassesRoot for a matching content type.
 * Found values are kept in the instance.
 */
using System;
using Microsoft.Win32;
using System.Globalization;
using System.Collections;

namespace melretix.Application.Framework.Documents {

  [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
  [Serializable()]
  public class MimeTypeAttribute : Attribute {

    /// <summary>
    /// Subkey names of Registry.ClassesRoot, read on the first extension scan and then shared by
    /// every instance.
    /// </summary>
    private static ICollection s_hkcrExtensions;

    private string m_name;
    private string m_mimeType;
    private string[] m_extensions;
    private bool m_discoverExtensions;
    private bool m_discoverMimeType;
    private string _short_name = null;

    public string Category;
    public string HelpLink;
    public string Description;
    public string Thumbnail;

    public MimeTypeAttribute(string name) {
      m_name = name;
    }

    public string Name { get { return m_name; } }
    public string MimeType {
      get {
        // Tries the extensions in order and stops at the first whose key has a non-empty Content
        // Type; extensions with no key are skipped.
        if (m_mimeType == null && m_discoverMimeType && Extensions.Length > 0) {
          foreach (string ext in Extensions) {
            using (RegistryKey hkcu = Registry.ClassesRoot.OpenSubKey(ext)) {
              string content = hkcu != null ? (string)hkcu.GetValue("Content Type", null) : null;
              if (content != null && content.Length > 0) {
                m_mimeType = content;
                break;
              }
            }
            if (m_mimeType != null)
              break;
          }
        }
        // A failed lookup stores nothing, so it is retried on each read; callers then get an empty
        // string, not null.
        return m_mimeType == null ? "" : m_mimeType;
      }
      set {
        if (value == "*") {
          m_discoverMimeType = true;
          m_mimeType = null;
        }
        else {
          m_mimeType = value;
        }
      }
    }

    public string Extension {
      get {
        // Reads only the stored array, so it never starts discovery and is empty until extensions
        // are set or discovered.
        return m_extensions != null && m_extensions.Length > 0 ? m_extensions[0] : "";
      }
      set {
        if (value == "*") {
          m_discoverExtensions = true;
          m_extensions = null;
        }
        else {
          Extensions = new string[1] { value };
        }
      }
    }

    public string[] Extensions {
      get {
        if (m_extensions == null) {
          // Discovery needs a MimeType set explicitly, and the comparison ignores case, so
          // "Text/Plain" matches "text/plain".
          if (m_discoverExtensions && m_mimeType != null) {
            IList list = new ArrayList(3);
            if (null == s_hkcrExtensions) {
              using (RegistryKey key = Registry.ClassesRoot) {
                s_hkcrExtensions = key.GetSubKeyNames();
              }
            }
            foreach (string ext in s_hkcrExtensions) {
              if (ext[0] == '.') {
                using (RegistryKey extKey = Registry.ClassesRoot.OpenSubKey(ext)) {
                  string type = (string)extKey.GetValue("Content Type", null);
                  if (type != null && string.Compare(type, m_mimeType, true, CultureInfo.InvariantCulture) == 0)
                    list.Add(ext);
                }
              }
            }
            // The result is stored even when empty, so the scan runs at most once per instance.
            m_extensions = new string[list.Count];
            list.CopyTo(m_extensions, 0);
            return m_extensions;
          }
          return new string[0];
        }
        return m_extensions;
      }
      set { m_extensions = value; }
    }

    public string ShortName {
      get { return _short_name ?? Name; }
      set { _short_name = value; }
    }
  }
}
