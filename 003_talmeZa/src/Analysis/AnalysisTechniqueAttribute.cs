/*
 * Attribute that tags analysis technique classes with a name and type string, passing both
 * unchanged to GraphComponentAttribute.
 */
using System;
using melretix.Collections.Generic;
using melretix.Drawing.Charts.Components;
using melretix.Drawing;

namespace talmeZa.Analysis
{
	[Serializable]
	public class AnalysisTechniqueAttribute : GraphComponentAttribute
	{
		public AnalysisTechniqueAttribute(string name, string analysisTechniqueType) : base(name, analysisTechniqueType)
		{
		}
	}
}
