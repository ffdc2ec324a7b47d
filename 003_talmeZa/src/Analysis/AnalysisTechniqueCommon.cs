/*
 * Two attribute classes extend the standard description and category attributes with ISerializable
 * support, so each can be written to a SerializationInfo and rebuilt from it. Each stores its
 * single text under one fixed key. The serialization constructor reads that key and hands the text
 * to the base constructor.
 */
using System;
using System.Text;
using melretix.Windows.Forms;
using melretix.Serialization;
using melretix;
using System.ComponentModel;
using melretix.Reflection;
using System.Runtime.Serialization;

namespace talmeZa.Analysis
{    
    [Serializable]
    [AttributeUsage(AttributeTargets.All)]
    public class AnalysisTechniqueDescriptionAttribute : System.ComponentModel.DescriptionAttribute, System.Runtime.Serialization.ISerializable
    {
        public AnalysisTechniqueDescriptionAttribute() : base() {}
        public AnalysisTechniqueDescriptionAttribute(string description) : base(description) { }
        /// <summary>
        /// Called on deserialization. GetString throws if the "Description" entry is absent, so the
        /// data must have been written by GetObjectData or use the same key.
        /// </summary>
        public AnalysisTechniqueDescriptionAttribute(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info.GetString("Description"))
        {
        }

        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            info.AddValue("Description", Description);
        }
    }

    [Serializable]
    [AttributeUsage(AttributeTargets.All)]
    public class AnalysisTechniqueCategoryAttribute : System.ComponentModel.CategoryAttribute, System.Runtime.Serialization.ISerializable
    {
        public AnalysisTechniqueCategoryAttribute() : base() { }
        public AnalysisTechniqueCategoryAttribute(string description) : base(description) { }
        public AnalysisTechniqueCategoryAttribute(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info.GetString("Category"))
        {
        }

        /// <summary>
        /// Writes the Category value under the key that the matching constructor reads back.
        /// </summary>
        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            info.AddValue("Category", Category);
        }
    }
}
