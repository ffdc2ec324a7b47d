using System;

namespace melretix.Application.PlugIns
{
	/// <summary>
	/// Represents a PlugIn Atribute.
	/// </summary>
	[Serializable]
	[AttributeUsage(AttributeTargets.Class)]
	public class PlugInAttribute : Attribute
	{
		/// <summary>
		/// Gets the string representation of the PlugIn.
		/// </summary>
		public string Name;
		
		/// <summary>
		/// Initializes a new instance of the PlugInAttribute class.
		/// </summary>
		public PlugInAttribute()
		{
		}
	}
}
