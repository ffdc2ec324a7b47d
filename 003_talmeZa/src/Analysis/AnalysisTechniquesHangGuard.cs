/*
 * Watches registered technique calculations from a thread-pool timer and turns off any whose
 * registration is older than TIMER_TIMEOUT. Callers add an entry, keyed by the technique's hash
 * code, when a calculation starts, and remove it singly or for a whole controller when it ends.
 * Each tick collects the overdue entries under the dictionary lock. Unless a debugger is attached,
 * it then marks each one invalid, stops its controller's calculation thread, queues a full
 * recalculation and shows a message box.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Diagnostics;

using melretix.Application.Framework;

namespace talmeZa.Analysis
{
    public class AnalysisTechniquesHangGuard
    {
        /// <summary>
        /// In milliseconds. The timer fires every third of this, 20000 / 3 = 6666 ms with integer
        /// division. An entry added as the timer starts is therefore first caught at the tick near
        /// 26.7 seconds, the first one past 20 seconds.
        /// </summary>
        const int TIMER_TIMEOUT = 20000; //20 secong
        Timer _timer;

        /// <summary>
        /// Record of one running calculation: when it began, and which controller and technique it
        /// belongs to.
        /// </summary>
        private class AnalysisTechniqueInfo
        {
            public DateTime ProcessingStartTime;

            public AnalysisClustersController AnalysisClustersController;
            public Thread CalculationThread;
            public AnalysisTechniqueWithContext AnalysisTechnique;

            public AnalysisTechniqueInfo(AnalysisClustersController analysisClusterController,
                                         Thread calculationThread,
                                         AnalysisTechniqueWithContext analysisTechnique,
                                         DateTime utcNow)
            {
                AnalysisClustersController = analysisClusterController;
                CalculationThread = calculationThread;
                AnalysisTechnique = analysisTechnique;

                ProcessingStartTime = utcNow;
            }
        }

        /// <summary>
        /// Keyed by the technique's GetHashCode; the dictionary itself serves as the lock for every
        /// access.
        /// </summary>
        private Dictionary<int, AnalysisTechniqueInfo> _analysis_techniques = new Dictionary<int, AnalysisTechniqueInfo>();

        public AnalysisTechniquesHangGuard()
        {

            int period = TIMER_TIMEOUT / 3;
            // The first tick comes after one period, not immediately.
            _timer = new Timer(new TimerCallback(Timer_Tick), null, period, period);

        }

        /// <summary>
        /// Stops further callbacks (-1 is Timeout.Infinite) before disposing the timer.
        /// </summary>
        ~AnalysisTechniquesHangGuard()
        {
            _timer.Change(-1, -1);
            _timer.Dispose();
        }

        public void AddAnalysisTechnique(AnalysisClustersController analysisClusterController,
                                         System.Threading.Thread calculationThread,
                                         AnalysisTechniqueWithContext analysisTechnique)
        {
            lock (_analysis_techniques)
            {
                // Dictionary.Add throws ArgumentException if a technique with the same hash code
                // is still registered, so each Add needs a matching Remove.
                _analysis_techniques.Add(analysisTechnique.GetHashCode(),
                                         new AnalysisTechniqueInfo(analysisClusterController,
                                                                   calculationThread,
                                                                   analysisTechnique,
                                                                   DateTime.UtcNow));
            }
        }

        public void RemoveAnalysisTechnique(AnalysisTechniqueWithContext analysisTechnique)
        {
            lock (_analysis_techniques)
            {
                _analysis_techniques.Remove(analysisTechnique.GetHashCode());
            }
        }

        public void RemoveAllAnalysisTechniques(AnalysisClustersController analysisClustersController)
        {
            lock (_analysis_techniques)
            {
                List<Int32> keysToRemove = new List<int>();

                // Keys are collected first, because removing from the dictionary while enumerating
                // its Values would throw InvalidOperationException.
                foreach (AnalysisTechniqueInfo ati in _analysis_techniques.Values)
                {
                    if (ati.AnalysisClustersController == analysisClustersController)
                    {
                        keysToRemove.Add(ati.AnalysisTechnique.GetHashCode());
                    }
                }

                for (int i = 0; i < keysToRemove.Count; i++)
                {
                    _analysis_techniques.Remove(keysToRemove[i]);
                }
            }
        }

        void Timer_Tick(Object state)
        {
            // System.Threading.Timer can run callbacks on several pool threads at once; this lock
            // makes the ticks run one after another.
            lock(this)
            {
                DateTime utcNow = DateTime.UtcNow;
                List<AnalysisTechniqueInfo> brokenTechniques = new List<AnalysisTechniqueInfo>();

                lock (_analysis_techniques)
                {
                    // Only the selection happens under the dictionary lock. Stopping threads and
                    // showing messages happen after the lock is released, so Add and Remove calls
                    // from other threads are not held up meanwhile.
                    foreach (AnalysisTechniqueInfo ati in _analysis_techniques.Values)
                    {
                        TimeSpan delta = utcNow - ati.ProcessingStartTime;
                        if (delta.TotalMilliseconds > TIMER_TIMEOUT)
                        {
                            brokenTechniques.Add(ati);
                        }
                    }
                }
                // Nothing is done while a debugger is attached, so time spent stopped in the
                // debugger is not reported as a hang.
                if (brokenTechniques.Count > 0 && !Debugger.IsAttached)
                {
                    foreach (AnalysisTechniqueInfo ati in brokenTechniques)
                    {
                        if ((utcNow - ati.ProcessingStartTime).TotalMilliseconds > TIMER_TIMEOUT)
                        {
                            AnalysisTechniqueWithContext brokenTechnique = ati.AnalysisTechnique;
                            string brokenTechniqueName = brokenTechnique.Name;

                            AnalysisClustersController controller = ati.AnalysisClustersController;

                            // The flag is set before the thread is stopped and the recalculation
                            // queued, so the technique stays off on the following runs.
                            brokenTechnique.InvalidAnalysisTehcnique = true;

                            if (controller != null)
                            {
                                controller.StopCalculationThread();
                                controller.RecalculateAll();
                            }

                            melretix.Application.Framework.Workspace.MainFrame.ShowMessageBoxInMainFormThread(
                                String.Format("Analysis technique {0} hang detected. It has been turned off. \n\nException description: \n{1}",
                                brokenTechniqueName,
                                "Hangs are often produced by infinite loops. \nPlease, check all loops for errors in conditions."),
                                "Analysis Technique Not Responding");
                        }
                    }
                }
            }
        }
    }
}
