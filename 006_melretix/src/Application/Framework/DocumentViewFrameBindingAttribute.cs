using System;

namespace melretix.Application.Framework
{
    //  Represents a three way document view frame binding attribute for specifying the relationship of a document
    //  its view and associated frame.
    [AttributeUsage(AttributeTargets.Class, Inherited=false)]
    [Serializable]
    public class DocumentViewFrameBindingAttribute : Attribute
    {
        public Type DocumentType;
        public Type ViewType;
        public Type FrameType;

        /// <summary>
        /// The fields are public and can be reassigned. Inherited=false means a derived class does
        /// not pick up its base class's binding.
        /// </summary>
        public DocumentViewFrameBindingAttribute(Type documentType, Type viewType, Type frameType)
        {
            DocumentType = documentType;
            ViewType = viewType;
            FrameType = frameType;
        }
    }
}
