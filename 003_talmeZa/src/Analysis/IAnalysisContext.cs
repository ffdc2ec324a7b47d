/*
 * Exposes CurrentBar read-only; it changes only through the separate SetCurrentBar method.
 */
namespace talmeZa.Analysis
{
	public interface IAnalysisContext
	{
		void SetCurrentBar( int currentBar );
		int CurrentBar { get; }
	}
}
