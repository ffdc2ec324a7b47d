using System;

namespace melretix.Drawing.Charts.Components
{
	/// <summary>
	/// Marks a class as a graph component plug-in, with the name and category it is listed under.
	/// UserCreatable false keeps it out of what the user may add to a chart.
	/// </summary>
	[Serializable]
	[AttributeUsage(AttributeTargets.Class)]
	public class GraphComponentAttribute : Attribute
	{
		public string Name;
		public string Category;
		public bool UserCreatable = true;

		public GraphComponentAttribute(string name, string category)
		{
			Name = name;
			Category = category;
		}
	}
}
