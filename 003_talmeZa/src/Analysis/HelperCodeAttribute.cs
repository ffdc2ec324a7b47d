/*
 * Class-only attribute that files a class under the fixed category "HelperCode", passing the given
 * name to the base analysis-technique attribute.
 */
using System;
using System.Drawing.Design;
using melretix;
using melretix.Serialization;

namespace talmeZa.Analysis
{
	[Serializable]
	[AttributeUsage(AttributeTargets.Class)]
	public class HelperCodeAttribute : AnalysisTechniqueAttribute
	{
		public HelperCodeAttribute(string name) : base(name, "HelperCode")
		{
		}
	}
}
