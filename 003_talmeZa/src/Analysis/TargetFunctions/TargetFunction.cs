using System;
using melretix.Drawing.Charts.Components;

namespace talmeZa.Analysis.TargetFunctions
{
	/// <summary>
	/// Computes a single Value from an analysis context. It has no chart output and cannot be
	/// serialized.
	/// </summary>
	public abstract class TargetFunction : AnalysisTechniqueWithContext
	{
		public double Value;

		#region construction/destruction
		protected TargetFunction()
		{
		}
		protected TargetFunction(AnalysisContext context)
		{
			SetAnalysisContext(context);
		}
		#endregion

		#region construction/destruction w/ serialization
		/// <summary>
		/// Calls the base constructor first, then always throws, so this type can never be restored
		/// from serialized data.
		/// </summary>
		public TargetFunction(melretix.Serialization.Serializer serializer) : base(serializer)
		{
			throw new NotSupportedException("TargetFunction can't be serialized");
		}
		public override void Serialize(melretix.Serialization.Serializer serializer)
		{
			throw new NotSupportedException("TargetFunction can't be serialized");
		}
		#endregion

		/// <summary>
		/// Must be called before Calculate does anything, since Calculate skips work while Context
		/// is null.
		/// </summary>
		public void SetAnalysisContext(AnalysisContext analysisContext)
		{
			CreateAnalysisTechniqueContext(analysisContext);
		}
		private melretix.Windows.Forms.PropertyTable _properties = new melretix.Windows.Forms.PropertyTable();

		#region implemetation of AnalysisTechnique
		/// <summary>
		/// Calculates values for this kind of target function.
		/// </summary>
		/// <remarks>This method has to be overriden and implemented</remarks>
		protected abstract void Calculate(AnalysisTechniqueContext context);

		/// <remarks>This target function won't be drawn on chart. Hence, this property always returns null.</remarks>
		public override GraphComponent GraphComponent
		{
			get
			{
				return null;
			}
		}

		/// <remarks>This target function is dependent on analyzer bars, and don't have it's own bars available. Hence, FirstRightVisibleBar is not supported.</remarks>
		public override int FirstRightVisibleBar
		{
			get
			{
				throw new NotSupportedException();
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// A set of different data presentations used in properties grid. 
		/// </summary>
		public override melretix.Windows.Forms.PropertyTable Properties
		{
			get
			{
				return _properties;
			}
		}

		public override void Calculate()
		{
			if (Context != null)
				Calculate(Context);
		}
		#endregion

		/// <summary>
		/// Tells optimizers whether a larger Value is better (true) or a smaller one is.
		/// </summary>
		public abstract bool MaximizeTargetFunction {get;}
	}
}
