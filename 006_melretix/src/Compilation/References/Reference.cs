using System;
using System.IO;

using melretix.Application;
using melretix.Serialization;
using melretix.Application.PlugIns;
using melretix.Drawing.Charts.Components;
using melretix.Drawing.Charts.Components.Collections;

namespace melretix.Compilation.References {
	
	/// <summary>
	/// Reference is a class that maps to an assembly file. A reference has at least
	/// a type SerializationName or a Dll file name. This base class provides a SerializationName-only
	/// implementation which allows for conversion from an old version (File-Name based reference).
	/// </summary>
	[CustomSerializable("{3CF4C779-B3E3-4860-91CB-4149AD83A476}")]
	public class Reference : ICustomSerializable 
	{
		// This field is used to keep track of a relative version. If relative path
		// has been changed from the time we loaded the reference, the value is
		// updated.

		private string _used_version_assembly_relative_path = string.Empty;
		/// <summary>
		/// Falls back to the path computed from the currently registered plug-in while no explicit
		/// path has been stored, so a reference built without a path follows whatever version is
		/// installed now.
		/// </summary>
		protected virtual string UsedVersionAssemblyRelativePath 
		{
			get 
			{
				if (_used_version_assembly_relative_path != string.Empty)
					return _used_version_assembly_relative_path;
				else
					return CurrentVersionAssemblyRelativePath;
			}
			set 
			{
				_used_version_assembly_relative_path = value;
			}
		}

		/// <summary>
		/// Pins the stored path to the currently registered version; after this,
		/// UsedVersionAssemblyRelativePath no longer follows later registrations.
		/// </summary>
		public virtual void Update() 
		{
			UsedVersionAssemblyRelativePath = CurrentVersionAssemblyRelativePath;
		}

		/// <summary>
		/// Valid only if the assembly file exists under the current base directory; the path is
		/// joined by plain string concatenation, so the relative part must carry no leading
		/// separator of its own.
		/// </summary>
		public virtual bool IsValid 
		{
			get 
			{
				return File.Exists(ApplicationConfiguration.CurrentVersionBaseDirectory + UsedVersionAssemblyRelativePath);
			}
		}

		/// <summary>
		/// Throws instead of returning null, so FullTypeName fails loudly when no component with
		/// this SerializationName is registered.
		/// </summary>
		protected virtual PlugInInfo GetPluginInfo() 
		{

			GraphComponentInfo info = GraphComponentInfoCollection.GraphComponents.GetFromSerializationName(SerializationName);

			if (info != null)
				return info.PlugInInfo;
			else
				throw new WrongReferenceException("No such analysis technique: TypeName. Maybe you need to recompile it.");
		}

		public virtual string UsedVersionAssemblyFullPath 
		{
			get 
			{
				return ApplicationConfiguration.CurrentVersionBaseDirectory + UsedVersionAssemblyRelativePath;
			}
		}


		/// <summary>
		/// The out flag is discarded; an unregistered component yields an empty relative path.
		/// </summary>
		protected string GetRelativePath() 
		{
			bool x = false;
			return GetRelativePath(GetCurrentVersionAssemblyFullPath(SerializationName), out x);
		}

		// Convert an assembly's full path into relative path so that it's
		// consistant across version updates
		/// <summary>
		/// Returns the part of the given path that follows the common start with the current version base directory.
		/// </summary>
		/// <param name="relativePathFound">Returns true if a non-empty path was given.</param>
		protected string GetRelativePath(string currentVersionAssemblyFullPath, out bool relativePathFound) 
		{
			relativePathFound = false;

			string base_directory = ApplicationConfiguration.CurrentVersionBaseDirectory;

			string full_path_version = currentVersionAssemblyFullPath;
			string relative_path = "";

			if (full_path_version != null && full_path_version != string.Empty) 
			{
				// Find the index where two strings are different
				int i = 0;
				// Stops at the first differing character or at the shorter length. Example: base
				// "C:\App\v2\" and path "C:\App\v2\Plug\a.dll" give i = 10 and "Plug\a.dll". A
				// path that diverges midway keeps its tail, e.g. "C:\App\v1\x.dll" gives
				// "1\x.dll".
				for(int end = Math.Min(full_path_version.Length, base_directory.Length); i < end && full_path_version[i] == base_directory[i]; i++);

				// If whole string is the same, it's length will be the same and the relative_path will be empty.
				relative_path = full_path_version.Substring(i, full_path_version.Length - i);
				// Set whenever a non-empty path was given, even if nothing in common was found
				// with the base directory.
				relativePathFound = true;
			}

			return relative_path;
		}

		/// <summary>
		/// Takes the (unique) serialization name and returns the full path of the assembly where this component is located.
		/// </summary>
		protected virtual string GetCurrentVersionAssemblyFullPath(string serializationName) 
		{
			// Returns an empty string rather than throwing when the name is unknown, unlike
			// GetPluginInfo.
			GraphComponentInfo info = GraphComponentInfoCollection.GraphComponents.GetFromSerializationName(serializationName);

			if (info != null) 
				return info.PlugInInfo.Path;
			else
				return string.Empty;
		}

		/// <summary>
		/// Can throw WrongReferenceException when the component is not registered.
		/// </summary>
		public virtual string FullTypeName {
			get {
				return GetPluginInfo().TypeName;
			}
		}

		public virtual string CurrentVersionAssemblyRelativePath {
			get {
				return GetRelativePath();
			}
		}

		#region Fields


		#region TypeName
		/// <summary>
		/// Set from the caller or from serialized data; not used for equality.
		/// </summary>
		public string TypeName;		// Human-understandable name - "Perceived Discomfort Component" as received from the DLL
		#endregion TypeName

		#region TypeCategory
		public string TypeCategory;		// Category to which the type belongs - Component, Report, etc.
		#endregion TypeCategory


		#region SerializationName
		public string SerializationName;	// Unique serialization name, stored in the DLL when it is built

		public Reference(string typeName, string typeCategory, string serializationName, string usedVersionAssemblyRelativePath) 
		{
			TypeName = typeName;
			TypeCategory = typeCategory;
			SerializationName = serializationName;
			// If we take the relative path from this assembly version we will always
			// start from this version. Imagine two versions, A and B. A component is loaded from A
			// and saved, so it still references A. When you come to another computer, you only
			// have B installed. You load the project - the reference will not be valid and
			// the system will try to locate another version of this component to use. It could be
			// in version B. If reference points to version A however, this component will not be
			// loaded. So:
			if (usedVersionAssemblyRelativePath == "")
				UsedVersionAssemblyRelativePath = CurrentVersionAssemblyRelativePath;
			else
				UsedVersionAssemblyRelativePath = usedVersionAssemblyRelativePath;

		}
		public Reference(string typeName, string typeCategory, string serializationName) : this(typeName, typeCategory, serializationName, "")
		{}

		/// <summary>
		/// Uses object identity while Equals compares SerializationName, so equal references can
		/// hash differently; hash-based lookups will not find equal instances.
		/// </summary>
		public override int GetHashCode() 
		{
			return base.GetHashCode ();
		}
		#endregion SerializationName
		#endregion Fields

		#region Constructor
		/// <summary>
		/// Reads the fields back through the same Serialize method used for saving; the stored path
		/// is not serialized, so a loaded reference always resolves through the current version.
		/// </summary>
		public Reference(Serializer serializer) 
		{
			Serialize(serializer);
		}
		#endregion Constructor

		#region Methods
		/// <summary>
		/// Equality is by SerializationName only; type name and category are ignored.
		/// </summary>
		public override bool Equals(object obj) {
			if (obj != null) {
			
				Reference          conv = obj as Reference;
				if (conv != (Reference)null) {
					return SerializationName == conv.SerializationName;
				}
			}
			return false;
		}

		/// <summary>
		/// The object casts avoid calling this operator recursively; null == null is true and null
		/// == x is false.
		/// </summary>
		public static bool operator ==(Reference left, Reference right) {
			return (object)left == (object)right || ((object)left != null && left.Equals(right));
		}

		public static bool operator !=(Reference left, Reference right) {
			return !(left == right);
		}
		#endregion Methods

		#region Serialization
		/// <summary>
		/// The same call both writes and reads: each DataElement returns the value to keep, so the
		/// field order must match between save and load.
		/// </summary>
		public virtual void Serialize(Serializer serializer) 
		{
			serializer.StartElement("Reference");
			TypeName = serializer.DataElement("TypeName", TypeName);
			TypeCategory = serializer.DataElement("TypeCategory", TypeCategory);
			SerializationName = serializer.DataElement("SerializationName", SerializationName);
			serializer.EndElement();
		}
		#endregion Serialization

	}
}
