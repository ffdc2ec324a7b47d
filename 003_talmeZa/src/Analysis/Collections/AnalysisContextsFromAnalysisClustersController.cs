namespace talmeZa.Analysis.Collections
{
	/// <summary>
	/// The analysis contexts of every cluster of a controller, as a technique sees them through
	/// Data[n]: n is the 1-based data number ("Data #"), so Data[1] is the first cluster's context.
	/// </summary>
	public class AnalysisContextsFromAnalysisClustersController
	{
		private AnalysisClustersController _analysis_clusters_controller;

		public AnalysisContextsFromAnalysisClustersController(AnalysisClustersController analysisClustersController)
		{
			_analysis_clusters_controller = analysisClustersController;
		}

		public AnalysisContext this[int dataNumber]
		{
			get { return _analysis_clusters_controller[dataNumber - 1].AnalysisContext; }
		}

		public int Count
		{
			get { return _analysis_clusters_controller.Count; }
		}
	}
}
