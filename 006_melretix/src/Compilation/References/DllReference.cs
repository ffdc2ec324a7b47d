/*
 * Represents a component by its DLL file path rather than by a serialization name, so its identity
 * and its saved form rest on that path alone. The base constructor receives "None" as the
 * serialization name. The path overrides return null or the stored file path, IsValid always
 * returns true, and Update does nothing.
 */
using System;

using melretix.Serialization;
using melretix.Application.PlugIns;
using melretix.Drawing.Charts.Components;
using melretix.Drawing.Charts.Components.Collections;


namespace melretix.Compilation.References {
	/// <summary>
	/// DllReference is used to store a reference to a class outside of the application's structure.
	/// </summary>
	[CustomSerializable("{80FC21D8-1F5D-4eb8-A222-1BF74DC782A2}")]
	public class DllReference : Reference 
	{
		private string _file_name;			// This should be the dll file name -- where to find the component.
		
		#region Methods
		public override void Update() {
		}

		public override bool IsValid {
			get {
				return true;
			}
		}

		public override string UsedVersionAssemblyFullPath {
			get {
				return _file_name;
			}
		}

		public override string FullTypeName {
			get {
				return null;
			}
		}

		public override string CurrentVersionAssemblyRelativePath {
			get {
				return null;
			}
		}

		public override int GetHashCode() {
			return base.GetHashCode ();
		}
		#endregion Methods

		#region Constructor
		/// <summary>
		/// The base constructor runs first and reads the overridden
		/// CurrentVersionAssemblyRelativePath, which returns null here, before _file_name is
		/// assigned.
		/// </summary>
		public DllReference(string typeName, string typeCategory, string filePath) : base(typeName, typeCategory, "None") {
			_file_name = filePath;
		}
		#endregion Constructor

		#region Serialization
		/// <summary>
		/// The base constructor calls the virtual Serialize, which dispatches to the override
		/// below, so FileName is restored during construction.
		/// </summary>
		public DllReference(Serializer serializer) : base(serializer) {}

		/// <summary>
		/// Writes under its own element name and leaves out SerializationName, so an instance
		/// loaded this way keeps a null one.
		/// </summary>
		public override void Serialize(Serializer serializer) {
			serializer.StartElement("DllReference");
			TypeName = serializer.DataElement("TypeName", TypeName);
			TypeCategory = serializer.DataElement("TypeCategory", TypeCategory);
			_file_name = serializer.DataElement("FileName", _file_name);
			serializer.EndElement();
		}
		#endregion Serialization

		#region Equality Overrides
		public override bool Equals(object obj) {
			if (obj != null) {
				
				DllReference          conv = obj as DllReference;
				if (conv != (DllReference)null) {
					// Two DllReferences are equal when their file paths match exactly, including
					// case; from this side, an object that is not a DllReference is never equal.
					return ( _file_name == conv._file_name);
				}
			}
			return false;
		}

		public static bool operator ==(DllReference left, DllReference right) {
			return (object)left == (object)right || ((object)left != null && left.Equals(right));
		}

		public static bool operator !=(DllReference left, DllReference right) {
			return !(left == right);
		}
		#endregion Equality Overrides
	}
}
