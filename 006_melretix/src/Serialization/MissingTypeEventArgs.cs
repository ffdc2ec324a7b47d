using System;
using System.Reflection;

namespace melretix.Serialization
{
    /// <summary>
    /// Event Args for handling the scenario where the EntityCollection objects hold versioned items, and thus a lookup
    /// of the type will fail with the version information.
    /// </summary>
    public class MissingTypeEventArgs : EventArgs
    {
        /// <summary>
        /// Name of the assembly as serialized. Note that this will be the fully qualified name, including name, version, and public key.
        /// </summary>
        public String AssemblyName;

        /// <summary>
        /// The current assembly loaded, so you can obtain a type, but based on the assembly information in question.
        /// </summary>
        public Assembly Assembly;

        /// <summary>
        /// The missing type name, with version and public key included. 
        /// </summary>
        public String MissingTypeName;

        /// <summary>
        /// Constructor for the missing type event args that are used in serialization
        /// </summary>
        /// <param name="assemblyName">string representing the assembly name</param>
        /// <param name="assembly">the assembly in currently being interrogated</param>
        /// <param name="missingTypeName">name of the type missing in the serialization</param>
        public MissingTypeEventArgs(string assemblyName, Assembly assembly, string missingTypeName)
        {
            // Arguments are stored exactly as given, with no null, empty or format check, so
            // handlers must cope with missing values themselves.
            AssemblyName = assemblyName;
            // This is the assembly loaded now, not the one named by AssemblyName, so a handler can
            // look up a replacement type in it.
            Assembly = assembly;
            // SubstituteType is not set here and stays null until a handler assigns it. All these
            // fields are public, so any handler can overwrite them.
            MissingTypeName = missingTypeName;
        }

        /// <summary>
        /// For the post load handling, you can switch it up with another object... helpful for versioning where you redefine the
        /// entity types. That is what this is here for :)
        /// </summary>
        public Type SubstituteType { get; set; }


    }
}
