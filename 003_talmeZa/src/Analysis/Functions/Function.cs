/*
 * Abstract base for function-style analysis techniques: it exposes no graph component and refuses
 * serialization with NotSupportedException, so subclasses only supply a name, a category and their
 * own calculation.
 */
using System;

using melretix;
using melretix.Collections.Generic;
using melretix.Serialization;
using melretix.Drawing.Charts.Components;

using talmeZa.Analysis;

namespace talmeZa.Analysis.Functions
{
	public abstract class Function : AnalysisTechnique
	{
		public override void Serialize(Serializer serializer)
		{
			throw new NotSupportedException("Function can't be serialized");
		}

		/// <summary>
		/// Always returns null
		/// Functions aren't presented in GUI
		/// </summary>
		public override GraphComponent GraphComponent
		{
			get
			{
				return null;
			}
		}

		protected Function()
		{
		}
	}
}
