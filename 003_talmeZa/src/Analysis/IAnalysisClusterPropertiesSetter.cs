/*
 * Declares one callback that receives an AnalysisCluster whose properties the implementer updates.
 */
namespace talmeZa.Analysis
{
	public interface IAnalysisClusterPropertiesSetter
	{
		void UpdateAnalysisAnalysisClusterProperties( AnalysisCluster analysisCluster );
	}
}
