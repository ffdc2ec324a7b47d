/*
 * Builds a separate copy of an analysis clusters controller for optimization runs. The constructor
 * locks the source controller and copies its serialized state into this instance through a memory
 * stream. It then gives each copied cluster cloned bars, a refreshed analysis context, new
 * strategy instances and a compound bar collection, and clears the cluster's trade orders. Locking
 * and the thread start and stop overrides do nothing here, so the calculation thread is supplied
 * from outside through SetCalculationThread.
 */
using System;
using System.IO;

using melretix.Serialization;
using talmeZa.Analysis;
using talmeZa.Analysis.Collections;
using talmeZa.Data;
using talmeZa.Data.Collections;
using talmeZa.Analysis.Strategies;
using System.Threading;

namespace talmeZa.Analysis
{
    public class OptimizationAnalysisClustersController : AnalysisClustersController
    {
        #region Field members

        private CompoundBarCollection CompoundBarCollection;

        #endregion

        #region Constructors

        public OptimizationAnalysisClustersController(AnalysisClustersController initialAnalysisClustersController)
        {
            try
            {
                initialAnalysisClustersController.BeginWrite();

                MemoryStream ms = new MemoryStream();
                // The source is written with the last flag true, the stream is rewound, and the
                // same stream is passed to base.Serialize with the flag false, so this controller
                // reads back what was just written.
                initialAnalysisClustersController.Serialize(new SimpleBinarySerializer(ms, "", "", "", 1, 1, true));
                ms.Seek(0, System.IO.SeekOrigin.Begin);
                base.Serialize(new SimpleBinarySerializer(ms, "", "", "", 1, 1, false));

                this.CompoundBarCollection = new CompoundBarCollection(this);
                for (int i = 0; i < initialAnalysisClustersController.Count; ++i)
                {
                    AnalysisCluster initial_analysis_cluster = initialAnalysisClustersController[i];
                    AnalysisCluster optimization_analysis_cluster = this[i];

                    optimization_analysis_cluster.Bars = (ReadOnlyBarCollectionWithLimiter)initial_analysis_cluster.Bars.Clone();
                    optimization_analysis_cluster.UpdateAnalysisContext();
                    for (int j = 0; j < initial_analysis_cluster.Strategies.Count; ++j)
                    {
                        // Each strategy is created anew from its type, with the cluster's new
                        // context as the only constructor argument, so every strategy type needs
                        // such a constructor; state held in the original strategy objects is not
                        // carried over.
                        Strategy strategy = (Strategy)Activator.CreateInstance(initial_analysis_cluster.Strategies[j].GetType(), new object[] { optimization_analysis_cluster.AnalysisContext });
                        optimization_analysis_cluster.Strategies.Add(strategy);

                        optimization_analysis_cluster.InOptimization = true; // need to set this AFTER the strategy is added to the collection
                    }

                    // Only the first cluster gets the compound collection, yet every cluster's
                    // bars are passed to OnNewBars.
                    if (i == 0)
                    {
                        optimization_analysis_cluster.UnlimitedCompoundBars = CompoundBarCollection;
                    }
                    CompoundBarCollection.OnNewBars(optimization_analysis_cluster.Bars.UnderlyingBarCollection); // this hopefully will sync up all charts with the proper compound bar collection
                    optimization_analysis_cluster.TradeOrders.Clear();
                }
            }
            finally
            {
                // Runs even when copying throws, so the source controller is released.
                initialAnalysisClustersController.EndWrite();
            }
        }

        #endregion

        #region Overrided and disabled methods

        protected override void StartCalculationThread()
        {
        }

        public override void StopCalculationThread()
        {
        }

        /// <summary>
        /// One thread serves both recalculation and trade-queue processing;
        /// base.StartCalculationThread is called directly because this class's own override does
        /// nothing.
        /// </summary>
        public void SetCalculationThread(Thread recalculationThread)
        {
            this.CurrentProcessTradesQueueThread = this.CurrentRecalculationThread = recalculationThread;
            base.StartCalculationThread();
        }

        public override void BeginWrite()
        {
        }

        public override void EndWrite()
        {
        }

        #endregion
    }
}
