/*
 * Frame that shows one document view and manages that view's document. It keeps the caption in
 * step with the view, saves the document in several ways and asks about unsaved changes on close.
 * The View setter moves the change subscription from the old view to the new one and runs the
 * InitializeView hook, after which each change raised by the view refreshes the caption. Closing
 * prompts according to the document's storage type, then removes the document from the opened set
 * and disposes both the view and the document.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

using melretix.Application.Framework.Documents;
using melretix.Drawing.Imaging;

namespace melretix.Application.Framework
{
    public class FrameWithView : Frame
    {
        public FrameWithView()
        {
            internal_construct();
        }

        public FrameWithView(Form mdi_parent)
            : base(mdi_parent)
        {
            internal_construct();
        }

        /// <summary>
        /// Виртуальный метод, выполняющийся после загрузки View в фрейм.
        /// </summary>
        protected virtual void InitializeView()
        {
        }

        /// <summary>
        /// Unsubscribing from the old view before switching keeps a replaced view from changing
        /// this frame's caption.
        /// </summary>
        public virtual ControlView View
        {
            get { return _view; }

            set
            {
                if (_view != null)
                {
                    _view.ViewChanged -= OnViewChanged;
                }

                _view = value;

                if (_view != null)
                {
                    _view.ViewChanged += OnViewChanged;
                    InitializeView();
                }
            }
        }

        protected virtual void OnViewChanged(object sender, EventArgs e)
        {
            Text = Title;
        }

        /// <summary>
        /// Falls back to FrameName when there is no view or document, and as a side effect also
        /// writes that name to Text.
        /// </summary>
        protected virtual string Title
        {
            get
            {
                if (View != null && View.Document != null)
                {
                    return MakeTitle(View.Document);
                }
                else
                    return Text = FrameName;
            }
        }

        /// <summary>
        /// Appends " *" for a dirty document, so a dirty "Report" in a frame named "Editor" reads
        /// "Report * - Editor".
        /// </summary>
        protected virtual string MakeTitle(Document document)
        {
            string doc_title = document.Name;
            if (document.IsDirty)
            {
                doc_title += " *";
            }

            return string.Format("{0} - {1}", doc_title, FrameName);
        }

        protected virtual bool SaveDocument(Document document)
        {
            return Workspace.SaveDocument(document);
        }

        /// <summary>
        /// Saves the current view's document through the workspace. Returns false when saving is
        /// disabled, when there is no view or document, or when the document is read-only.
        /// </summary>
        public virtual bool SaveDocument()
        {
            if (CanBeSaved && View != null)
            {
                Document document = View.Document;
                if (document != null)
                {
                    if (document.State != DocumentState.ReadOnly)
                        return SaveDocument(document);
                }
            }
            return false;
        }

        /// <summary>
        /// Makes the same checks as SaveDocument, but goes through the workspace's save-as path.
        /// </summary>
        public virtual bool SaveDocumentAs()
        {
            if (CanBeSaved && View != null)
            {
                Document document = View.Document;
                if (document != null)
                {
                    if (document.State != DocumentState.ReadOnly)
                        return Workspace.SaveDocumentAs(document);
                }
            }

            return false;
        }

        /// <summary>
        /// Saves the document as a template with a 64 by 64 thumbnail of the view, or with a null
        /// image when no screenshot could be made. Returns false when there is no view or document.
        /// </summary>
        public virtual bool SaveDocumentAsTemplate()
        {
            Image viewScreen = null;
            Image templImage = null;
            try
            {
                viewScreen = CreateViewScreenCopy();
                // A frame without a view has no document to save.
                Document document = (View != null) ? View.Document : null;
                if (document != null)
                {
                    try
                    {
                        // The template flag is on only for the duration of the save and is cleared
                        // in finally, even if saving throws.
                        document.SaveAsTemplate = true;
                        if (viewScreen != null)
                            templImage = ResamplingService.FixedGDIDownsize(viewScreen, 64, 64, System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic);
                        return Workspace.SaveDocumentAsTemplate(document, templImage);
                    }
                    finally
                    {
                        document.SaveAsTemplate = false;
                    }
                }
            }
            finally
            {
                // The full-size screenshot is only needed to make the thumbnail, so it is disposed
                // on every path.
                if (viewScreen != null)
                {
                    viewScreen.Dispose();
                    viewScreen = null;
                }
            }
            return false;
        }

        /// <summary>
        /// Запоминает снимок окна View.
        /// В случае неудачи возвращает null.
        /// </summary>
        protected virtual Image CreateViewScreenCopy()
        {
            try
            {
                // A view of zero width or height is not captured and gives null. Any exception
                // while drawing also gives null.
                if (View != null && View.Width > 0 && View.Height > 0)
                {
                    Bitmap bmp = new Bitmap(View.Width, View.Height);
                    // Mono leaves a new bitmap without a resolution, which the downsizing refuses;
                    // .NET gives it the screen's.
                    using (Graphics screen = View.CreateGraphics())
                        bmp.SetResolution(screen.DpiX, screen.DpiY);
                    View.DrawToBitmap(bmp, new Rectangle(0, 0, View.Width, View.Height));
                    return bmp;
                }
                return null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Reports unsaved whenever saving is disabled for this frame; otherwise only when the
        /// current document is dirty.
        /// </summary>
        public virtual bool DocumentUnsaved
        {
            get
            {
                if (CanBeSaved == false)
                    return true;

                if (View != null)
                {
                    Document document = View.Document;
                    if (document != null && document.IsDirty)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Предлагает сохранить все не сохранённые документы.
        /// </summary>
        /// <returns>Сохранять документ, который не нуждается в сохранении должен возвращать true</returns>
        public bool SaveAllDocuments()
        {
            return SaveAllDocuments(false);
        }

        /// <summary>
        /// Returns false when the user cancels or when SaveDocument fails, which includes a dirty
        /// read-only document. A clean document, a missing view or disabled saving all return true.
        /// </summary>
        public virtual bool SaveAllDocuments(bool askToSave)
        {
            if (CanBeSaved && View != null)
            {
                Document document = View.Document;
                if (document != null && document.IsDirty)
                {
                    bool save_document = true;
                    bool cancel_document = false;

                    DialogResult question = DialogResult.Yes; // answer to question will be saved document

                    // Documents of the Temporary storage type, and calls without askToSave, skip
                    // the prompt and are saved.
                    if (askToSave && DocumentManager.GetStorageType(document.GetType()) != DocumentStorageType.Temporary)
                    {
                        question = MessageBox.Show("This document is unsaved. Whould you like to save it?", "Save document", (Workspace.IsClosing) ? MessageBoxButtons.YesNo : MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);

                        if (question == DialogResult.Yes)
                        {
                            save_document = true;
                        }
                        else if (question == DialogResult.No)
                        {
                            save_document = false;
                        }
                        else // cancel
                        {
                            cancel_document = true;
                            save_document = false;
                        }
                    }
                    if (save_document)
                    {
                        return SaveDocument();
                    }
                    else if (cancel_document)
                    {
                        return false;
                    }
                    return true; // to next document
                }
                else
                {
                    return true;
                }
            }
            return true;
        }

        /// <summary>
        /// Dirty documents with persistent storage get a save prompt. Temporary ones get a warning
        /// that closing removes them from the desktop or workspace, unless the workspace is closing
        /// or QuietClose is set. Both prompts are skipped when the workspace suppresses document
        /// saving.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);
            // Cancellation from the base handler is kept; the questions below are then skipped.
            if (e.Cancel)
                return;
            if (View != null && View.Document != null && !Workspace.SuppressDocumentSaving)
            {
                Document document = View.Document;
                if (DocumentManager.GetStorageType(document.GetType()) != DocumentStorageType.Temporary)
                {
                    if (document.IsDirty && CanBeSaved)
                    {
                        DialogResult result = MessageBox.Show("This document is unsaved. Whould you like to save it?",
                            "Document closing",
                            (Workspace.IsClosing) ? MessageBoxButtons.YesNo : MessageBoxButtons.YesNoCancel,
                            MessageBoxIcon.Warning);
                        if (result == DialogResult.Yes)
                        {
                            if (!SaveDocument(document))
                            {
                                e.Cancel = true;
                            }
                        }
                        else if (result == DialogResult.Cancel)
                        {
                            e.Cancel = true;
                        }
                    }
                }
                else if (!(Workspace.IsClosing || QuietClose))
                {
                    string context = (IsDesktopGlobalFrame) ? "desktop" : "workspace";
                    DialogResult result = MessageBox.Show(
                        string.Format("If you close this document it will be removed from current {0}. All changes that were made will be lost. Proceed?", context),
                        "Document closing",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning);
                    if (result == DialogResult.Yes)// or Cancel
                    {
                        e.Cancel = false;
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
            }
            // Once closing goes ahead, the document leaves the opened-documents set. It is held in
            // a local so it can be disposed after the view that showed it.
            if (!e.Cancel && View != null && View.Document != null)
            {
                DocumentManager.OpenedDocuments.Remove(View.Document);
                Document doc = View.Document;
                View.Dispose();
                if (doc != null)
                    doc.Dispose();
            }
        }

        /// <summary>
        /// Clearing View first unsubscribes from the view's changes. Exceptions from disposal are
        /// swallowed, and the flag makes later calls do nothing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                try
                {
                    try
                    {
                        View = null;
                        base.Dispose(disposing);
                    }
                    catch
                    {
                    }
                }
                finally
                {
                    _disposed = true;
                }
            }
        }

        #region internal stuff

        private ControlView _view = null;
        private bool _disposed = false;

        private void internal_construct()
        {
            // Nothing here
        }

        #endregion
    }
}
