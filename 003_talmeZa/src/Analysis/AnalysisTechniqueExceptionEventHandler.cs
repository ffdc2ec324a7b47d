/*
 * Void delegate type for events passing a sender and AnalysisTechniqueExceptionEventArgs.
 */
namespace talmeZa.Analysis
{
	public delegate void AnalysisTechniqueExceptionEventHandler( object sender, AnalysisTechniqueExceptionEventArgs e );
}
