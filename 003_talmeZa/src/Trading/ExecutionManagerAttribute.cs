using System;

namespace talmeZa.Trading
{
    /// <summary>
    /// It is used to specify that the type, which implements IExecutionManager interface, is an execution manager, which is a part of the market abstraction system.
    /// </summary>
    [Serializable]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class ExecutionManagerAttribute : Attribute
    {
        private string _name;
        private Guid _guid;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExecutionManagerAttribute"/> class with the specified name and guid of the execution manager.
        /// </summary>
        /// <param name="name">Specifies the name of the execution manager.</param>
        /// <param name="guid">Specifies the string representation of the guid of the execution manager.</param>
        public ExecutionManagerAttribute(string name, string guid)
        {
            _name = name;
            // Throws if the guid string is null or not in a valid Guid format, so a bad attribute
            // fails as soon as it is read.
            _guid = new Guid(guid);
        }

        /// <summary>Gets the name of the execution manager.</summary>
        public string Name
        {
            get { return _name; }
        }

        /// <summary>Gets the guid of the execution manager.</summary>
        public Guid Guid
        {
            get { return _guid; }
        }
    }
}
