using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;
using melretix.Collections.Specialized;

namespace melretix.Application.Framework.Documents
{
    /// <summary>
    /// This class implements a dialog box used to open documents.
    /// </summary>
    public class OpenDocumentDialog
    {
        /// <summary>
        /// Leaving this empty means every type in DocumentManager.DocumentTypes is offered and
        /// searched.
        /// </summary>
        private TypeCollection m_documentsToOpen = new TypeCollection();
        private OpenFileDialog m_dlg = new OpenFileDialog();
        /// <summary>
        /// This stays null until the first OK. Documents then returns an empty array.
        /// </summary>
        private IList m_documents;

        /// <summary>
        /// Gets / Sets the title of this dialog
        /// </summary>
        public string Title
        {
            get { return m_dlg.Title; }
            set { m_dlg.Title = value; }
        }
        /// <summary>
        /// Performs the Dialog's default action
        /// </summary>
        /// <returns></returns>
        public DialogResult ShowDialog()
        {
            // The filter must be built before the dialog opens, because OpenFileDialog reads
            // Filter when shown.
            object state = PreShowDialog();
            return PostShowDialog(m_dlg.ShowDialog(), state);
        }

        /// <summary>
        /// Performs the Dialog's default action
        /// </summary>
        /// <returns></returns>
        public DialogResult ShowDialog(IWin32Window owner)
        {
            object state = PreShowDialog();
            return PostShowDialog(m_dlg.ShowDialog(owner), state);
        }
        private class FilterEntry
        {
            internal Type m_documentType;
            internal MimeTypeAttribute m_attr;

            internal FilterEntry(Type documentType, MimeTypeAttribute attr)
            {
                m_documentType = documentType;
                m_attr = attr;
            }
        }

        private DialogResult PostShowDialog(DialogResult dialogResult, object state)
        {
            IList list = (IList)state;
            if (dialogResult == DialogResult.OK)
            {
                // Each OK replaces the earlier result. A cancel keeps the previous list.
                m_documents = new ArrayList();

                // If no document types were specified for opening, 
                // use all lists document types that are registered
                ICollection docTypes = m_documentsToOpen;
                // This fallback must match the one in PreShowDialog, so files are matched against
                // the same types the filter listed.
                if (docTypes.Count == 0)
                {
                    docTypes = DocumentManager.DocumentTypes;
                }

                foreach (string fileName in m_dlg.FileNames)
                {
                    Type selectedType = null;
                    // Path.GetExtension keeps the leading dot, so "a.txt" gives ".txt". The filter
                    // writes "*" + ext, so declared extensions are expected to carry the dot as
                    // well.
                    string extension = Path.GetExtension(fileName);
                    // Find the document type that was selected
                    foreach (Type type in docTypes)
                    {
                        // Get the document's Mime Type Attribute(s)
                        object[] attributes = type.GetCustomAttributes(typeof(MimeTypeAttribute), true);

                        // Check the document's extensions for a match
                        foreach (MimeTypeAttribute mimeType in attributes)
                        {
                            foreach (string ext in mimeType.Extensions)
                            {
                                // The match ignores case and uses the invariant culture. The first
                                // type in collection order with a matching extension wins,
                                // whichever filter the user picked.
                                if (string.Compare(extension, ext, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                                {
                                    selectedType = type;
                                    break;
                                }
                            }
                            if (selectedType != null)
                                break;
                        }
                        if (selectedType != null)
                            break;
                    }
                    // A file whose extension no type declares is skipped without error, so
                    // Documents can hold fewer entries than were selected.
                    if (selectedType != null)
                        m_documents.Add(DocumentManager.Load(fileName, selectedType));
                }
            }

            return dialogResult;
        }

        /// <summary>
        /// Gets the TypeCollection containing the document types that may be opened
        /// </summary>
        public TypeCollection DocumentsToOpen
        {
            get { return m_documentsToOpen; }
        }
        /// <summary>
        /// Gets the documents that will open when the dialog returns.
        /// </summary>
        public IList Documents
        {
            get
            {
                if (m_documents == null)
                {
                    // A new empty array is returned on every call until a dialog ends with OK.
                    return new Document[] { };
                }
                return m_documents;
            }
        }
        private object PreShowDialog()
        {
            ArrayList list = new ArrayList();

            // Check to see if any document types were added for opening.
            // If not, use the document types that are already registered
            // with the framework.
            ICollection docTypes = m_documentsToOpen;
            if (docTypes.Count == 0)
            {
                docTypes = DocumentManager.DocumentTypes;
            }


            StringBuilder strFilter = new StringBuilder();

            bool anyPrior = false;
            // Each MimeTypeAttribute adds one display|pattern pair. Name "Text" with ".txt" and
            // ".log" gives "Text (*.txt;*.log)|*.txt;*.log". Pairs are joined by "|".
            foreach (Type t in docTypes)
            {
                // Get the document's Mime Type Attribute(s)
                object[] attributes = t.GetCustomAttributes(typeof(MimeTypeAttribute), true);

                foreach (MimeTypeAttribute mimeType in attributes)
                {
                    // Entries are added in filter order, one per attribute.
                    list.Add(new FilterEntry(t, mimeType));

                    // Build the filter
                    if (anyPrior)
                        strFilter.Append("|");
                    anyPrior = true;

                    strFilter.Append(mimeType.Name);
                    strFilter.Append(" (");
                    bool appendSemiColon = false;
                    foreach (string extension in mimeType.Extensions)
                    {
                        if (appendSemiColon)
                            strFilter.Append(";");
                        appendSemiColon = true;


                        strFilter.Append("*");
                        strFilter.Append(extension);
                    }
                    strFilter.Append(")");
                    strFilter.Append("|");
                    appendSemiColon = false;
                    foreach (string extension in mimeType.Extensions)
                    {
                        if (appendSemiColon)
                            strFilter.Append(";");
                        appendSemiColon = true;


                        strFilter.Append("*");
                        strFilter.Append(extension);
                    }
                }

            }
            m_dlg.Filter = strFilter.ToString();
            return list;
        }
    }

}
