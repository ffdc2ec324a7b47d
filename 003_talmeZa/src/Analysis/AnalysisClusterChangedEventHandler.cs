/*
 * Void delegate type for events passing a sender and AnalysisClusterChangedEventArgs.
 */
namespace talmeZa.Analysis
{
	public delegate void AnalysisClusterChangedEventHandler( object sender, AnalysisClusterChangedEventArgs e );
}
