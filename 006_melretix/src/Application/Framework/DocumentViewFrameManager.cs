using melretix.Application.Framework.Documents;
using melretix.Windows.Forms;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;

namespace melretix.Application.Framework{
    /// <summary>
    /// Manages unique TerrainDocumentType-ControlView-FrameWynThView bindings for new frames.
    /// Example : NewDocumentSystemCommand does not know anything about frames or TerrainDocument or views
    /// but can still make brand new frames with the correct view fitted in.
    /// </summary>
    public class DocumentViewFrameManager : DocumentManager
    {
        /// <summary>
        /// One entry per document type; lookups return the first entry whose DocumentType matches.
        /// </summary>
        private struct DocumentViewFrameBinding{
            /// <summary>
            /// TerrainDocument type as a System.Type
            /// </summary>
            public Type DocumentType;
            /// <summary>
            /// View Type as a System.Type
            /// </summary>
            public Type ViewType;
            /// <summary>
            /// FRAME Type as a System.Type
            /// </summary>
            public Type FrameType;
        }

        /// <summary>
        /// Static and shared by the whole process; it only grows, as nothing here removes bindings.
        /// </summary>
        private static ArrayList document_view_frame_list = new ArrayList();

        /// <summary>
        /// WHEEEEEEEEE. You add a binding here.
        /// </summary>
        /// <param name="binding">the DocumentViewFrameBindingAttribute</param>
        public static void AddDocumentViewFrameTypes(DocumentViewFrameBindingAttribute binding)
        {
            AddDocumentViewFrameTypes(binding.DocumentType,binding.ViewType,binding.FrameType);
        }

        /// <summary>
        /// WHEEEEEEE you add a binding here.
        /// </summary>
        /// <param name="documentType">TerrainDocument type as a System.Type</param>
        /// <param name="viewType">View as a System.Type</param>
        /// <param name="frameType"> Frame as a System.Type</param>
        public static void AddDocumentViewFrameTypes(Type documentType, Type viewType, Type frameType)
        {

            // DocumentTypes and the binding list are filled together, so each registered document
            // type has exactly one binding.
            if (DocumentTypes.Contains(documentType) == false)
            {
                // Add it to the list of acceptable document types
                DocumentTypes.Add(documentType);
                DocumentViewFrameBinding dvf;
                dvf.DocumentType = documentType;
                dvf.ViewType = viewType;
                dvf.FrameType = frameType;

                // Add it to my list of bindings.
                document_view_frame_list.Add(dvf);

            }
            else
            {
                // A repeat registration keeps the first binding and only shows an error box.
                MessageBox.Show("This type of document already exists " + documentType.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Gets the ViewType for the specified TerrainDocument type.
        /// </summary>
        /// <param name="documentType">TerrainDocument type as System.Type</param>
        /// <returns>ControlView as System.Type</returns>
        public static Type ViewTypeFromDocumentType(Type documentType)
        {
            // Returns null for an unregistered type, which callers must check.
            foreach (DocumentViewFrameBinding dvf in document_view_frame_list)
            {
                if (dvf.DocumentType == documentType)
                    return dvf.ViewType;
            }
            return null;
        }

        /// <summary>
        /// Gets the FrameType for the specified TerrainDocument type.
        /// </summary>
        /// <param name="documentType">TerrainDocument type as System.Type</param>
        /// <returns>FrameWynThView as System.Type</returns>
        public static Type FrameTypeFromDocumentType(Type documentType)
        {
            foreach (DocumentViewFrameBinding dvf in document_view_frame_list)
            {
                if (dvf.DocumentType == documentType)
                    return dvf.FrameType;
            }
            return null;
        }




        /// <summary>
        /// Makes a new FrameWynThView of the correct type (by looking at the frame type)
        /// for the specified document type. Does not CREATE a document
        /// or ControlView, just the Frame.
        /// </summary>
        /// <param name="documentType">the document type.</param>
        /// <returns>a FrameWynThView that fits to its new view</returns>
        public static FrameWithView ConstructFrameFromDocumentType(Type documentType)
        {
            // A frame is created only for a registered document type; otherwise null.
            foreach (DocumentViewFrameBinding dvf in document_view_frame_list)
            {
                if (dvf.DocumentType == documentType)
                    return Workspace.MainFrame.CreateChildFrameWithView(FrameTypeFromDocumentType(documentType));
                
            }
            return null;
        }

        /// <summary>
        /// Construct a view from a document type.
        /// </summary>
        /// <param name="documentType">Document type</param>
        /// <returns>View</returns>
        public static ControlView ConstructViewFromDocumentType(Type documentType)
        {
            // An unregistered type passes a null Type to CreateInstance.
            ControlView cv =
               (ControlView)ResolvingActivator.CreateInstance(ViewTypeFromDocumentType((documentType)));
            return cv;
        }

        /// <summary>
        /// Constructs a view from a document type and an arg array
        /// </summary>
        /// <param name="documentType">DocumentType</param>
        /// <param name="args">Args</param>
        /// <returns>View</returns>
        public static ControlView ConstructViewFromDocumentType(Type documentType,object[] args)
        {
            // Args must match a constructor of the bound view type.
            ControlView cv =
                (ControlView)ResolvingActivator.CreateInstance(
                ViewTypeFromDocumentType((documentType)),args);
            return cv;
        }

        /// <summary>
        /// Makes a new Frame for the specified .TerrainDocument, determined in the sense that if
        /// a document is already viewing the frame is attached to the same document.
        /// The View IS generated as a new view. That's it!!! The document is left untouched.
        /// </summary>
        /// <param name="documentType">TerrainDocument type as a System.Type</param>
        /// <param name="document">TerrainDocument. Cannot be null.</param>
        /// <returns>A FrameWithView</returns>
        public static FrameWithView ConstructFromDocumentType(Type documentType,
            Document document)
        {
            // Null document, unregistered type or no view all give null; no exception is raised
            // here.
            if (document != null)
            {
                FrameWithView frame = ConstructFrameFromDocumentType(documentType);

                if (frame != null)
                {
                    // A frame that already has a view is reused only if it holds tabs, which can
                    // take another view.
                    if (frame .View==null || frame is FrameWithTabbedViews )
                    {
                        ControlView view = ConstructViewFromDocumentType(documentType);
                        
                        if (view != null)
                        {
                            // Make a new one.
                            ISupportInitialize sip_frame = frame as ISupportInitialize;
                            // BeginInit/EndInit bracket the view and document assignment so the
                            // frame can defer reacting until both are set.
                            if(sip_frame!=null)
                                sip_frame.BeginInit();

                            frame.View = view;
                            // The view is attached before its document, so the document goes to
                            // the frame's current view.
                            frame.View.Document = document;

                            if(sip_frame!=null)
                                sip_frame.EndInit();

                            return frame;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Makes a new document and creates a new
        /// window for that document.
        /// </summary>
        /// <param name="documentType">Type to consider.</param>
        /// <returns>The resulting frame.</returns>
        public static FrameWithView ConstructFromDocumentType(Type documentType)
        {
            // If NewDocument yields null, no frame is created.
            Document document = NewDocument(documentType);

            if (document != null)
                return ConstructFromDocumentType(documentType,document);

            return null;
        }

        /// <summary>
        /// Constructs a Frame from .a TerrainDocument short name. (Basically tries
        /// to find a specific .TerrainDocument type for that .TerrainDocument short name).
        /// </summary>
        /// <param name="shortName">TerrainDocument short name as a Document Short name (UI) string.</param>
        /// <returns>FrameWynThView</returns>
        public static FrameWithView ConstructFormDocumentShortName(string shortName)
        {
            // Only registered document types are searched; the first MimeTypeAttribute with an
            // exact, case-sensitive ShortName match wins.
            foreach(Type type in DocumentTypes){
                object[] attributes = type.GetCustomAttributes(typeof(MimeTypeAttribute),false);
                foreach(MimeTypeAttribute attribute in attributes)
                    if(attribute.ShortName==shortName){
                        FrameWithView f = null;
                        // Creates a new document as well as its frame.
                        f = ConstructFromDocumentType(type);
                        return f;
                    }


                    
            }
            return null;
        }

    }
}
