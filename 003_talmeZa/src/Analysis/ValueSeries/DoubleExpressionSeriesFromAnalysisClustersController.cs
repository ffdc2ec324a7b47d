/*
 * Hands out a reusable DoubleExpressionSeries for each data index, built from the analysis
 * contexts of a clusters controller. The controller must be set before indexing or reading Count.
 * In nested mode no series is created and indexing throws.
 */
using System;
using melretix.Drawing.Charts.Axes;
using melretix.Drawing.Charts.Axes.Collections;
using melretix.Serialization;
using talmeZa.Analysis.Collections;
using talmeZa.Data;

namespace talmeZa.Analysis.ValueSeries
{
	public class DoubleExpressionSeriesFromAnalysisClustersController
	{
		public AnalysisContextsFromAnalysisClustersController AnalysisContextsFromAnalysisClustersController;

		public int Limiter;
		private bool _nested;
		private DoubleExpressionSeries _double_series;

		public DoubleExpressionSeriesFromAnalysisClustersController(bool nested)
		{
			this._nested = nested;
			if(!this._nested)
			{
				this._double_series = new DoubleExpressionSeries(false);
			}
		}

		public void SetAnalysisClustersController(AnalysisContextsFromAnalysisClustersController analysisContextsFromAnalysisClustersController)
		{
			this.AnalysisContextsFromAnalysisClustersController = analysisContextsFromAnalysisClustersController;
		}

		/// <summary>
		/// Every index returns the same instance, re-initialized with that index's context and the
		/// current Limiter, so a series taken from an earlier read changes under whoever still
		/// holds it.
		/// </summary>
		public DoubleExpressionSeries this[int dataIndex]
		{
			get
			{
				if(!this._nested)
				{
					this._double_series.Initialize(this.AnalysisContextsFromAnalysisClustersController[dataIndex]);
					this._double_series.SetCurrentLimiter(this.Limiter);
					return this._double_series;
				}
				throw new NotSupportedException("Can't access nested Data. Check your expression.");
			}
		}

		public int Count
		{
			get { return this.AnalysisContextsFromAnalysisClustersController.Count; }
		}
	}
}
