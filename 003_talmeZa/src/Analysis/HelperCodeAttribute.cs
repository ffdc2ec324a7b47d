using System;
using System.Drawing.Design;
using melretix;
using melretix.Serialization;
using melretix.Arrays;
using melretix.Indications;
using melretix.Indications.Analysis;
using melretix.Indications.PriceIndications;

namespace talmeZa.Analysis
{
	[Serializable]
	[AttributeUsage(AttributeTargets.Class)]
	public class HelperCodeAttribute : AnalysisTechniqueAttribute
	{
		/// <summary>
		/// Marks a class as helper code by giving it the fixed category "HelperCode" along with its
		/// name.
		/// </summary>
		public HelperCodeAttribute(string name) : base(name, "HelperCode")
		{
		}
	}
}
