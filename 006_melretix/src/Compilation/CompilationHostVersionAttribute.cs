/*
 * Attribute holding a version string, parsed into a Version each time CompilationHostVersion is
 * read.
 */
using System;

namespace melretix.Compilation
{
	[Serializable]public class CompilationHostVersionAttribute : Attribute
	{

		public string CompilationHostVersionString;

		public CompilationHostVersionAttribute( string compilationHostVersion )
		{
			CompilationHostVersionString = compilationHostVersion;
		}

		public Version CompilationHostVersion
		{
			get
			{
				// A null or malformed string throws here, not when the attribute is constructed.
				return new Version(CompilationHostVersionString);
			}
		}
	}
}
