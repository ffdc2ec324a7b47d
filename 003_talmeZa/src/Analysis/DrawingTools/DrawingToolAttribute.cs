/*
 * Tags a class as a drawing tool, giving the base attribute its name and the fixed "DrawingTool"
 * category.
 */
using System;
using melretix.Drawing.Charts.Components;

namespace talmeZa.Analysis.DrawingTools
{
	[Serializable]
	[AttributeUsage(AttributeTargets.Class)]
	public class DrawingToolAttribute : GraphComponentAttribute
	{
		public DrawingToolAttribute(string name)
			: base(name, "DrawingTool")
		{
		}
	}
}
