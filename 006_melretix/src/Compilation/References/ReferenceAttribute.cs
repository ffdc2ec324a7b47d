using System;
using System.IO;

using melretix.Application;

namespace melretix.Compilation.References
{
	///<summary>
	/// When added to a class declaration, will ask a referenced compilation
	/// to include additional files.
	/// Using this attribute will provide a way to compile plugins that 
	/// are dependable on other assemblies that are neither the part of the 
	/// runtime nor the part of the Development Environment
	///</summary>
	[Serializable]
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class ReferenceAttribute : Attribute
	{
		/// <summary>
		/// Joined to the base directory by plain concatenation, so one of the two must supply the
		/// path separator.
		/// </summary>
		private string UsedVersionAssemblyRelativePath;


		public ReferenceAttribute(string referenceRelativePath)
		{
			this.UsedVersionAssemblyRelativePath = referenceRelativePath;
		}
		public string FullPath
		{
			get
			{
				return ApplicationConfiguration.CurrentVersionBaseDirectory
					+ this.UsedVersionAssemblyRelativePath;
			}
		}
		/// <summary>
		/// Checks only that the file exists at the moment of the call.
		/// </summary>
		public bool IsValid
		{
			get
			{
				return File.Exists(this.FullPath);
			}
		}
	}
}
