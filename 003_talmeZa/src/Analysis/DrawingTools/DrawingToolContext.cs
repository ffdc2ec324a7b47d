#region Imports

using System.Windows.Forms;

using talmeZa.Data;

#endregion

namespace talmeZa.Analysis.DrawingTools
{
	/// <summary>
	/// Abstract base class for analysis techinques context (for properties)
	/// </summary>
	public abstract class DrawingToolContext : AnalysisTechniqueContext
	{
		#region Constructors

		/// <summary>
		/// Initializes analysis technique context
		/// </summary>
		public DrawingToolContext()
		{
		}

		/// <summary>
		/// Initializes analysis technique context with a specified anlysis technique
		/// </summary>
		/// <param name="analysisTechnique">Analysis technique</param>
		public DrawingToolContext(AnalysisTechnique analysisTechnique, AnalysisContext context)
			: base(analysisTechnique, context)
		{
		}


		#endregion
	}
}
