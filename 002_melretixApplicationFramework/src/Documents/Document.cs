namespace melretix.Application.Framework.Documents
{
    using System;
    using System.IO;
    using System.Xml.Serialization;

    using melretix.Application.Framework;

    /// <remarks>
    /// <para>
    /// Document classes must be serializable for configuration reasons.
    /// They also implement the <c>System.IDisposable</c> interface.
    /// </para>
    /// </remarks>
    [Serializable]
    public abstract class Document : System.IDisposable
    {
        /// <summary>
        /// Destructor.
        /// </summary>
        /// <remarks>
        /// Calls Dispose(false).
        /// </remarks>
        ~Document()
        {
            // Finalizer path: only unmanaged resources may be touched, so overrides of
            // Dispose(bool) get false here. Dispose() suppresses this call.
            this.Dispose(false);
        }
        #region Fields and properties

        #region State field

        /// <summary>
        /// A bitmask specifying the document's state (modified etc.).
        /// </summary>
        [NonSerialized]private DocumentState m_state;
        /// <summary>
        /// Public and not marked NonSerialized or XmlIgnore, so both binary and XML serialization
        /// keep it.
        /// </summary>
        public bool SaveAsTemplate;
        #endregion
        #region FullPath and Name properties

        /// <summary>
        /// Not serialized: after binary deserialization FullPath is null until SetFullPath is
        /// called.
        /// </summary>
        [NonSerialized] private string m_fullPath;

        /// <summary>
        /// The path to the file.
        /// </summary>
        /// <value><c>null</c> if the document was created without reference to a file.</value>
        /// <remarks>
        /// Read only property for setting through SetFullPath()
        /// </remarks>
        /// <seealso cref="SetFullPath"/>
        [XmlIgnore()]
        public string FullPath
        {
            get
            {
                return m_fullPath;
            }
        }
        /// <summary>
        /// Handlers are excluded so that serializing a document does not try to serialize its
        /// subscribers.
        /// </summary>
        [NonSerialized] private DocumentChangedEventHandler m_documentChanged;

  
        #endregion

        #region Events and Virtual Methods
        [NonSerialized] private EventHandler m_loaded;

        /// <summary>
        /// Explicit accessors keep the handlers in the NonSerialized field.
        /// </summary>
        public event DocumentChangedEventHandler DocumentChanged
        {
            add
            {
                m_documentChanged += value;
            }
            remove
            {
                m_documentChanged -= value;
            }
        }
        /// <summary>
        /// Occurs when the document has successfully been loaded.
        /// </summary>
        public event System.EventHandler Loaded
        {
            add
            {
                m_loaded += value;
            }
            remove
            {
                m_loaded -= value;
            }
        }

        [NonSerialized]
        private bool m_pendingNotification;

        [NonSerialized]
        private int m_updateCount;
        /// <summary>
        /// Calls nest: each BeginUpdate needs exactly one EndUpdate. While the count is above zero,
        /// change notifications are only recorded.
        /// </summary>
        public void BeginUpdate()
        {
            m_updateCount++;
        }

        public void EndUpdate(bool ignoreChanges)
        {
            m_updateCount--;

            // Only the outermost EndUpdate raises, and only once: Begin, Begin, three changes,
            // End, End gives one DocumentChanged at the second End. The deferred event carries
            // null, not the args of the suppressed calls; ignoreChanges drops it.
            if (m_updateCount == 0 && m_pendingNotification)
            {
                m_pendingNotification = false;
                if (!ignoreChanges)
                {
                    RaiseDocumentChanged(new DocumentChangedEventArgs(null));
                }
            }
        }
        /// <summary>
        /// Called to notify any listeners that the document has significantly changed.
        /// </summary>
        /// <param name="e">The EventArgs accompanying the event.</param>
        protected virtual void OnDocumentChanged(DocumentChangedEventArgs e)
        {
            if (m_documentChanged != null)
            {
                // Handlers run synchronously; an exception from one reaches the code that changed
                // the document, after the new state is already stored.
                m_documentChanged(this, e);
            }
        }

        /// <summary>
        /// Called right after the document has successfully been loaded.
        /// </summary>
        /// <param name="e">The EventArgs accompanying the event.</param>
        protected internal virtual void OnLoaded(EventArgs e)
        {
            if (m_loaded != null)
            {
                m_loaded(this, e);
            }
        }

        #endregion


        #region Methods for setting fields and properties
        /// <summary>
        /// Sets the filepath to the underlying file of this Document.
        /// </summary>
        /// <param name="value">
        /// The new filepath of this Document's underlying file, or 
        /// <c>null</c> if the Document has no underlying file.
        /// </param>
        /// <remarks>
        /// Clears the ReadOnly state when the path is empty and raises the
        /// DocumentChanged event.
        /// </remarks>
        public void SetFullPath(string value)
        {
            // The path is stored before the event, so listeners see the new value.
            m_fullPath = value;

            // Null, empty and whitespace-only paths all clear ReadOnly, so a document without a
            // file cannot stay read-only. The stored value keeps the whitespace.
            if (value == null || value.Trim() == string.Empty)
            {
                if ((this.InternalState & DocumentState.ReadOnly) == DocumentState.ReadOnly)
                {
                    // XOR after the test clears only that bit; an unconditional XOR would set it.
                    // The setter raises DocumentChanged too, so this call raises two events
                    // outside an update block.
                    this.InternalState ^= DocumentState.ReadOnly;
                }
            }

            // Raised even when the path is unchanged.
            this.RaiseDocumentChanged(new DocumentChangedEventArgs(null));
        }
        /// <summary>
        /// Unlike the other private fields, not NonSerialized, so binary serialization keeps the
        /// explicit name.
        /// </summary>
        private string m_documentName;

        /// <summary>
        /// Stores an explicit name that takes precedence over the path-derived Name; null or empty
        /// restores the fallback. Always raises DocumentChanged.
        /// </summary>
        public void SetName(string value)
        {
            m_documentName = value;
            this.RaiseDocumentChanged(new DocumentChangedEventArgs(null));
        }

        /// <summary>
        /// Raises the DocumentChanged event if there are no pending updates.
        /// If there are pending updates, the notification is postponed until the pending updates 
        /// are ended.
        /// </summary>
        /// <param name="e">
        /// An instance of DocumentChangedEventArgs containing information about the change 
        /// performed.
        /// </param>
        protected void RaiseDocumentChanged(DocumentChangedEventArgs e)
        {
            if (m_updateCount > 0)
            {
                m_pendingNotification = true;
                return;
            }

            this.OnDocumentChanged(e);
        }
        #endregion

        #region InternalState property
        /// <summary>
        /// See State for similar public property that returns a DocumentState enumeration.
        /// 
        /// This property is protected as opposed to the read-only property State which is 
        /// public. This is because derived Document classes need to be able to manipulate
        /// states that are not exposable to the GIS API and indeed perhaps should not be 
        /// allowed to be set from the GIS API.
        /// 
        /// Note: Setting the InternalState raises the DocumentChanged event.
        /// </summary>
        /// <remarks>
        /// We do not expose this DocumentState setter publicly as the GIS API
        /// should not be able to set the document to NewDocument. GIS API's
        /// still need knowledge of the read-only and modified states so we expose
        /// the InternalState on a limited basis via the SetDocumentChanged()
        /// and SetDocumentUnmodified() methods.
        /// </remarks>
        /// <value>
        /// The DocumentState of this Document.
        /// </value>
        protected internal DocumentState InternalState
        {
            get
            {
                return m_state;
            }
            set
            {
                // No event when the state is unchanged. OnInternalStateChanged runs before
                // listeners hear of the change.
                if (m_state != value)
                {
                    m_state = value;
                    this.OnInternalStateChanged();
                    this.RaiseDocumentChanged(new DocumentChangedEventArgs(null));
                }
            }
        }

        /// <summary>
        /// Sets the document's state to modified and raises the DocumentChanged event.
        /// </summary>
        public void SetDocumentChanged()
        {
            // we call this.InternalState instead of m_state so the state setter
            // raises the DocumentChanged event
            this.InternalState |= DocumentState.Modified;
            // Raises a second event: two when Modified was clear (the setter plus this line), one
            // when it was already set.
            this.RaiseDocumentChanged(new DocumentChangedEventArgs(null));
        }

        /// <summary>
        /// Clears the document's modified state while preserving the other DocumentStates.
        /// </summary>
        public void SetDocumentUnmodified()
        {
            //the document was modified, so perform the XOR
            if ((this.InternalState & DocumentState.Modified) == DocumentState.Modified) 
            {
                // we call this.InternalState instead of m_state so the state setter
                // raises the DocumentChanged event
                this.InternalState ^= DocumentState.Modified;
            }
        }

        #endregion
        #endregion

        #region Accessors

 
        [XmlIgnore()]
        public bool IsDirty
        {
            get
            {
                return (m_state & DocumentState.Modified) == DocumentState.Modified;
            }
        }

        [XmlIgnore()]
        public bool IsReadOnly
        {
            get
            {
                return (m_state & DocumentState.ReadOnly) == DocumentState.ReadOnly;
            }
        }

        public virtual string Name
        {
            get
            {
                // Fallback order: explicit name, then UntitledDocumentName when there is no path,
                // then the file name, then the whole FullPath for a non-file URI. Example:
                // "C:\Docs\Report.xml" gives "Report.xml".
                if (m_documentName == null || m_documentName.Length == 0)
                {
                    if (FullPath == null)
                    {
                        return this.UntitledDocumentName;
                    }

                    // FullPath must be absolute here; a relative path makes the Uri constructor
                    // throw UriFormatException.
                    Uri uri = new Uri(FullPath);
                    if (uri.IsFile)
                    {
                        return Path.GetFileName(FullPath);
                    }

                    return FullPath;
                }

                return m_documentName;
            }
        }

        /// <summary>
        /// Gets the Document's current DocumentState.
        /// </summary>
        /// <value>
        /// The state of the Document.
        /// </value>
    
        [XmlIgnore()]
        public DocumentState State
        {
            get
            {
                return m_state;
            }
        }

        /// <summary>
        /// Name of a (nameless) document
        /// </summary>
        protected virtual string UntitledDocumentName
        {
            get
            {
                return "Untitled";
            }
        }

        #endregion

        #region Renaming of documents

        public bool Rename(string newName)
        {
            // With the base Name this is never null, so only a missing path returns false.
            if (FullPath != null && Name != null)
            {
                // newName is combined with the current directory; a rooted newName replaces that
                // directory entirely.
                string oldFullPath = FullPath;
                // This method assumes that the directory of the document stays the same.
                // Documents don't have seperate directories for each document:
                // whether or not you feel this is a good restriction is another discussion.
                string newFullPath = Path.Combine(Path.GetDirectoryName(FullPath), newName);

                // An existing target leaves name, path and files untouched and returns false.
                if (!File.Exists(newFullPath))
                {
                    // SetName and SetFullPath each raise DocumentChanged; wrap the call in
                    // BeginUpdate and EndUpdate to get one event.
                    this.SetName(newName);
                    this.SetFullPath(newFullPath);
                    // The file moves to the new path. A document never written to disk has no
                    // old file.
                    if (File.Exists(oldFullPath))
                    {
                        File.Move(oldFullPath, newFullPath);
                    }
                    return true;
                }

                return false;
            }

            return false;
        }

        public bool ModifyPath(string newPath)
        {
            if (FullPath != null && Name != null)
            {
                string oldFullPath = FullPath;
                
                // newPath is a directory and the file name comes from Name. Example: FullPath
                // "C:\A\x.doc" and newPath "D:\B" give "D:\B\x.doc". Name is not changed, so one
                // event is raised.
                string newFullPath = Path.Combine(newPath, this.Name);

                if (!File.Exists(newFullPath))
                {
                    this.SetFullPath(newFullPath);
                    if (File.Exists(oldFullPath))
                    {
                        File.Move(oldFullPath, newFullPath);
                    }
                    return true;
                }

                return false;
            }

            return false;
        }

        #endregion

        #region Virtual methods
        /// <summary>
        /// Called when the InternalState has been changed.
        /// </summary>
        protected virtual void OnInternalStateChanged()
        {
            // do nothing
        }
        #endregion

        #region IDisposable interface

        /// <summary>
        /// Disposes the instance.
        /// </summary>
        public void Dispose()
        {
            // Suppressing first keeps the finalizer off even if Dispose(true) throws.
            GC.SuppressFinalize(this);
            this.Dispose(true);
        }

        /// <summary>
        /// Conforms to Disposable pattern with virtual Dispose(bool disposing).
        /// Override in derived classes to free resources.
        /// </summary>
        /// <param name="disposing">
        /// <c>true</c> if both managed and unmanaged resources should be freed; 
        /// otherwise, only unmanaged resources should be freed.
        /// </param>
        protected virtual void Dispose(bool disposing) 
        {
        }
        #endregion

        /// <summary>
        /// Returns preferred file extension for a Document class.
        /// This value MUST match the value returned by its counterpart analysis technique (if applicable).
        /// </summary>
        /// <returns>A file extension for the Document</returns>
        public string GetDocumentExtension()
        {
            // Uses the runtime type, so each subclass is looked up by its own attribute.
            return GetDocumentExtension(this.GetType());
        }

        /// <summary>
        /// Gets the appropriate file extension for a given Document type.
        /// </summary>
        /// <param name="documentType">The type of Document for which we want to 
        /// know the extension</param>
        /// <returns>
        /// The appropriate file extension (without a leading '.') for the 
        /// requested Document type</returns>
        /// <exception cref="Exception">
        /// If the document type lacks an appropriate MimeTypeAttribute
        /// </exception>
        /// <remarks>This method and its corresponding member method, 
        /// GetDocumentExtension() must return the same value. They are kept 
        /// separate due to the inability for serialized classes to access 
        /// static members. In addition, the implementations are duplicated so 
        /// that this method may work without requiring instantiation of the 
        /// document, which has proven problematic. As a result, care must be 
        /// taken to ensure that all implementations of this method return the
        /// same values. Failure to do so will result in Undefined Behavior.
        /// For this reason, it is recommended that instead of duplicating the
        /// implementation, the instance method be re-implemented to simply 
        /// call this static method.</remarks>
        public static string GetDocumentExtension(Type documentType)
        {
            string extension;

            // inherit is false: the attribute must sit on the exact type, so a subclass of an
            // attributed document without its own attribute throws. Only the first attribute is
            // read.
            object[] attributes = documentType.
                GetCustomAttributes(typeof(MimeTypeAttribute), false);

            if (attributes.Length > 0)
            {
                extension = ((MimeTypeAttribute) attributes[0]).Extension;
            }
            else
            {
                // A plain Exception, so callers can only catch it as Exception.
                throw new Exception(
                    "Missing analysis technique document MIME attribute");
            }

            return extension;
        }
    }
}
