/*
 * Marks a class with a name and a GUID given as text, readable through reflection as read-only
 * properties; a class can carry at most one.
 */
using System;

namespace talmeZa.Data.Providers
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    [Serializable()]
    public class DataProviderAttribute : Attribute
    {
        private string _name;
        private Guid _guid;

        public DataProviderAttribute(string name,string guid)
        {
            _name = name;
            // new Guid throws FormatException for text that is not a valid GUID, so a bad value
            // fails when the attribute is built.
            _guid = new Guid(guid);           
        }

        public string Name
        {
            get { return _name; } 
        }
        public Guid Guid
        {
            get { return _guid; }  
        }

    }
}
