/*
 * Runs a SaveFileDialog to save one Document, which must be assigned before ShowDialog. Before the
 * dialog opens, a filter is built from the document class's MimeTypeAttribute entries, and a start
 * file name or the templates folder is chosen. After OK the document is saved to the chosen path
 * through DocumentManager.Save. In template mode the optional Thumbnail is then written beside it
 * as a .png.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Resources;
using System.Text;

namespace melretix.Application.Framework.Documents {
  public class SaveDocumentDialog {
    public bool SaveAsTemplate = false;
    public Image Thumbnail = null;

    private Document m_toSave;
    public string Title {
      get { return m_dlg.Title; }
      set { m_dlg.Title = value; }
    }

    public DialogResult ShowDialog() {
      object state = PreShowDialog();
      return PostShowDialog(m_dlg.ShowDialog(), state);
    }

    public DialogResult ShowDialog(IWin32Window owner) {
      object state = PreShowDialog();
      return PostShowDialog(m_dlg.ShowDialog(owner), state);
    }

    private DialogResult PostShowDialog(DialogResult dialogResult, object state) {
      if (dialogResult == DialogResult.OK) {
        // The third argument is the inverse of SaveAsTemplate, so a template save passes false.
        DocumentManager.Save(m_toSave, m_dlg.FileName, !SaveAsTemplate);
        if (SaveAsTemplate) {
          try {
            // Any earlier thumbnail is deleted first, so a template saved without a Thumbnail
            // keeps no old image. File errors here are swallowed after the document itself has
            // been saved.
            if (File.Exists(m_dlg.FileName + ".png"))
              File.Delete(m_dlg.FileName + ".png");
            if (SaveAsTemplate && Thumbnail != null)
              Thumbnail.Save(m_dlg.FileName + ".png", ImageFormat.Png);
          } catch { }
        }
      }
      return dialogResult;
    }

    public Document Document {
      get { return m_toSave; }
      set { m_toSave = value; }
    }

    private SaveFileDialog m_dlg = new SaveFileDialog();
    private object PreShowDialog() {
      StringBuilder filter = new StringBuilder();
      bool doneFirst = false;
      // Inherited attributes are included; in template mode the first one returned supplies the
      // default extension.
      object[] attributes = m_toSave.GetType().GetCustomAttributes(typeof(MimeTypeAttribute), true);
      // Each format becomes a "Name (patterns)|patterns" pair, and pairs are joined by "|". For
      // example, Name "Text" with .txt and .log gives "Text (*.txt;*.log)|*.txt;*.log".
      foreach (MimeTypeAttribute mt in attributes) {
        if (doneFirst) {
          filter.Append("|");
        }
        doneFirst = true;
        filter.Append(mt.Name);
        filter.Append(" (");
        bool doneOne = false;
        foreach (string ext in mt.Extensions) {
          if (doneOne)
            filter.Append(";");
          doneOne = true;
          filter.Append("*");
          filter.Append(ext);
        }
        filter.Append(")");
        filter.Append("|");
        doneOne = false;
        foreach (string ext in mt.Extensions) {
          if (doneOne)
            filter.Append(";");
          doneOne = true;
          filter.Append("*");
          filter.Append(ext);
        }
      }
      m_dlg.Filter = filter.ToString();
      if (!SaveAsTemplate) {
        // A normal save proposes the document's full path, or its name when there is no path yet.
        if (m_toSave.FullPath != null) {
          m_dlg.FileName = m_toSave.FullPath;
        } else if (m_toSave.Name != null) {
          m_dlg.FileName = m_toSave.Name;
        }
      }
      else {
        m_dlg.FileName = "";
        m_dlg.InitialDirectory = ApplicationConfiguration.TemplatesDirectory;
        if (attributes.Length > 0 )
          m_dlg.DefaultExt = ((MimeTypeAttribute)attributes[0]).Extension;
      }
      return null;
    }
  }
}
