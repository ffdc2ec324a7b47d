/*
 * Abstract analysis-technique base class. Its name and category come from IGraphComponentImpl
 * lookups on the runtime type, it has no graph component, and it refuses serialization.
 */
using System;
using melretix;
using melretix.Serialization ;
using talmeZa.Data;
using talmeZa.Data.GraphComponents;
using melretix.Drawing.Charts.Components;

namespace talmeZa.Analysis
{
	public abstract class HelperCode : AnalysisTechnique
	{
		protected HelperCode() : base()
		{
		}

		public override void Serialize(Serializer serializer)
		{
			// Every subclass that does not override Serialize throws here.
			throw new NotSupportedException("HelperCode can't be serialized");
		}

		[System.Diagnostics.DebuggerHidden]
		public override string Name
		{
			get { return melretix.Drawing.Charts.Components.IGraphComponentImpl.Name(GetType()); }
		}

		[System.Diagnostics.DebuggerHidden]
		public override string Category
		{
			get { return melretix.Drawing.Charts.Components.IGraphComponentImpl.Category(GetType()); }
		}

		public override GraphComponent GraphComponent
		{
			// A null graph component means instances of this type draw nothing on a chart.
			get { return null; }
		}
	}
}
