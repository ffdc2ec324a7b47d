/*
 * Describes one discovered plug-in type by its type name, file path and assembly name, and is
 * serialized into the plug-in cache files. The constructor loads the type once to snapshot its
 * serializable custom attributes. After deserialization, the instance GetCustomAttribute methods
 * can therefore filter cached entries by attribute without loading any assembly. Loading the type
 * or creating an instance goes through LoadAssembly, which tries the assembly name before the file
 * path.
 */
using System;
using System.Collections;
using System.Reflection;

namespace melretix.Application.PlugIns
{
	[Serializable]
	public class PlugInInfo
	{
        /// <summary>
        /// Marked NonSerialized so the resolved Type is not written to the cache; after
        /// deserialization it is null and GetPlugInType resolves it again on first use.
        /// </summary>
        [System.NonSerialized]
        private Type Type = null;

        public string TypeName;
        public string Path;
        public string AssemblyName;

		public Type GetPlugInType()
		{
            // A type name not found in the assembly yields null, which is not remembered, so each
            // later call loads and searches again; a failed assembly load throws from
            // LoadAssembly.
            if (Type == null)           
               Type = LoadAssembly().GetType(TypeName,  false);

            return Type;
		}

        /// <summary>
        /// Hashes the concatenation of type name and path, e.g. "Tools.Exporter" +
        /// "C:\App\Tools.dll", so two entries for the same type in the same file hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return (TypeName + Path).GetHashCode();
        }

        public System.Reflection.Assembly LoadAssembly()
        {
            System.Reflection.Assembly ass = null;

   
            // Loading by name comes first. Only when that throws is the file at Path loaded
            // directly, and if that also fails, the name-load exception is rethrown rather than
            // the path one.
            try // try load from full assemby name
            {
                ass = System.AppDomain.CurrentDomain.Load(AssemblyName);
            }
            catch (Exception E)
            {
                try // try to load from path directly
                {
                        ass = System.Reflection.Assembly.LoadFrom(Path);
                }
                catch { }

                if (ReferenceEquals(ass, null))
                    throw E;
            }

          return ass;
        }

        /// <summary>
        /// Resolves the assembly on each call and asks it for TypeName with case-sensitive lookup;
        /// constructorParameters picks the constructor, and null means the parameterless one. If
        /// the type is not found, the call returns null instead of throwing; any exception is
        /// logged and wrapped in a PlugInException naming the type and file.
        /// </summary>
        public object CreateInstance(object[] constructorParameters)
        {
            try
            {
                 System.Reflection.Assembly ass = LoadAssembly();

                return ass.CreateInstance(TypeName, false, BindingFlags.CreateInstance, null, constructorParameters, null, null);
            }
            catch (Exception E)
            {
                Logging.ExceptionLogger.Default.OnException(E);
                throw new PlugInException(String.Format("Can't create plug-in instance:\n Plug-In Type {0}\n FileName {1}", TypeName, Path), E);
            }
        }

		public object CreateInstance()
		{
			return CreateInstance(null);
		}

		/// <summary>
		/// Works on a live Type, unlike the instance overload. Type.GetCustomAttributes returns an
		/// array typed to the attribute type, which the as cast to Attribute[] accepts, and the
		/// first match or null is returned.
		/// </summary>
		public static Attribute GetCustomAttribute(Type plugInType, Type plugInAttribute, bool inherit)
		{
			Attribute[] INFO =
				plugInType.GetCustomAttributes(plugInAttribute, inherit) as
				Attribute[];

			if ( INFO.Length > 0 ) return INFO[0];

			return null;
		}
           
            /// <summary>
            /// Attributes declared directly on the type, captured in the constructor; null when the
            /// type could not be resolved at that time.
            /// </summary>
            private object[] _custom_attributes;

            /// <summary>
            /// Attributes including those inherited from base types, captured the same way and null
            /// in the same case.
            /// </summary>
            private object[] _inherited_custom_attributes;

            public Attribute GetCustomAttribute(Type plugInAttributeType, bool inherit)
            {
                {
                    // The else belongs to this outer if, so the direct list is searched only when
                    // inherit is false and that list exists; otherwise the inherited list is used.
                    // A match is the exact type or any subclass, and the first one in array order
                    // wins.
                    if (!inherit && _custom_attributes != null)
                        for (int i = 0; i < _custom_attributes.Length; i++)
                        {
                            Type t = _custom_attributes[i].GetType();
                            if (t == plugInAttributeType || t.IsSubclassOf(plugInAttributeType))
                                return _custom_attributes[i] as Attribute;
                        }
                    else if (_inherited_custom_attributes != null)
                        for (int i = 0; i < _inherited_custom_attributes.Length; i++)
                        {
                            Type t = _inherited_custom_attributes[i].GetType();
                            if (t == plugInAttributeType || t.IsSubclassOf(plugInAttributeType))
                                return _inherited_custom_attributes[i] as Attribute;
                        }

                    return null;
                }
            }

            public object[] GetCustomAttributes(Type plugInAttributeType, bool inherit)
            {
                {
                    ArrayList atts = new ArrayList();

                    if (!inherit && _custom_attributes != null)
                        for (int i = 0; i < _custom_attributes.Length; i++)
                        {
                            Type t = _custom_attributes[i].GetType();
                            if (t == plugInAttributeType || t.IsSubclassOf(plugInAttributeType))
                                atts.Add(_custom_attributes[i]);
                        }
                    else if (_inherited_custom_attributes != null)
                        for (int i = 0; i < _inherited_custom_attributes.Length; i++)
                        {
                            Type t = _inherited_custom_attributes[i].GetType();
                            if (t == plugInAttributeType || t.IsSubclassOf(plugInAttributeType))
                                atts.Add(_inherited_custom_attributes[i]);
                        }

                    // Returns null rather than an empty array when nothing matches, so callers
                    // must check for null.
                    if (atts.Count == 0) return null; else return atts.ToArray();
                }
            } 

		public PlugInInfo(String typeName, String path, String assemblyName)
		{
			TypeName = typeName;
			Path = path;
            AssemblyName = assemblyName;
            ArrayList l;

            // This can throw when the assembly cannot be loaded, which makes the whole constructor
            // fail; ScanSingleFile catches that.
            Type t = GetPlugInType();

            if (t != null)
            {
                object[] CustomAttributes = t.GetCustomAttributes(false);
                l = new ArrayList();
                for (int i = 0; i < CustomAttributes.Length; i++)
                {
                    // Keeps only attributes whose type is serializable and whose namespace does
                    // not start with "System." (case-sensitive, first 7 characters), so the
                    // BinaryFormatter writing the cache meets no attribute object it cannot
                    // serialize.
                    if (CustomAttributes[i].GetType().IsSerializable && String.Compare(CustomAttributes[i].GetType().Namespace, 0, "System.", 0, 7, false) != 0)
                            l.Add(CustomAttributes[i]);

                }
                _custom_attributes = l.ToArray();
                object[] inheriteds = t.GetCustomAttributes(true); // try to laod inherited attribs
                l = new ArrayList();
                for (int i = 0; i < inheriteds.Length; i++)
                {
                    if (inheriteds[i].GetType().IsSerializable && String.Compare(inheriteds[i].GetType().Namespace, 0, "System.", 0, 7, false) != 0)
                            l.Add(inheriteds[i]);
                }
                _inherited_custom_attributes = l.ToArray();
            }
		}

	}
}
