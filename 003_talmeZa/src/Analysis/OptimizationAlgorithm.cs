/*
 * Runs a parameter optimization over a set of analysis clusters, either on the calling thread or
 * by queueing recalculation tasks to per-processor copies of the clusters. The public Optimize
 * entry first copies the caller's controller, finds the cluster that owns the given context,
 * applies the property setters and rebinds cloned parameters to strategies in the copy. It then
 * calls the abstract Optimize, where a subclass drives the search through Recalculate or
 * RecalculateAsync and reports progress through the events. Stop may be called from another
 * thread: it raises a shared flag and wait handles, waits briefly, then interrupts and aborts the
 * calculation thread until the run's finally block signals that it has ended. That finally block
 * resets the run events, raises OptimizationStopped and releases the copies or write locks.
 */
using System;
using System.Collections.Generic;
using melretix;
using melretix.Collections.Generic;
using melretix.Drawing.Charts.Components;
using melretix.Serialization;
using melretix.Threading;
using melretix.Threading.Collections;
using talmeZa.Analysis.Parameters;
using talmeZa.Analysis.Parameters.Collections;
using talmeZa.Analysis.TargetFunctions;
using System.Threading;
using talmeZa.Analysis.Strategies;
using System.Windows.Forms;

namespace talmeZa.Analysis
{
    public abstract class OptimizationAlgorithm : AnalysisTechnique
    {
        /// <summary>
        /// Set when a run begins and reset in cleanup.
        /// </summary>
        private ManualResetEvent _optimization_started = new ManualResetEvent(false);
        /// <summary>
        /// Set by Stop and reset at the start of each run.
        /// </summary>
        private ManualResetEvent _stop_optimization_event = new ManualResetEvent(false);
        /// <summary>
        /// Set by cleanup when a run ends; Stop polls it to decide whether it still has to
        /// interrupt or abort the calculation thread.
        /// </summary>
        private ManualResetEvent _optimization_was_stopped_event = new ManualResetEvent(false);

        /// <summary>
        /// Auto-reset handle that RecalculateAsync blocks on once too many tasks are queued; Stop
        /// sets it so a blocked producer wakes. It is also passed to MultiThreading, and each run
        /// resets it first so a leftover signal cannot release the first wait.
        /// </summary>
        private AutoResetEvent _generate_new_tasks = new AutoResetEvent(false);
        /// <summary>
        /// Signalled by RecalculateAsync when it starts throttling and again after the subclass
        /// search returns; shared with MultiThreading.
        /// </summary>
        private ManualResetEvent _new_tasks_generated = new ManualResetEvent(false);
        /// <summary>
        /// Number of one-second grace waits Stop allows before forcing the thread down, so with 2
        /// the grace period is about two seconds.
        /// </summary>
        private const int    _stop_retries           = 2;

        
        private MultiThreading                              _multithreading;

        /// <summary>
        /// Stop flag kept as 0 or 1 and accessed only through Interlocked, because Stop writes it
        /// from another thread.
        /// </summary>
        private long _shut_down = 0L;



        /// <summary>
        /// Indexed by cluster position, so it needs an entry for every cluster in each controller
        /// it is applied to.
        /// </summary>
        private List<IAnalysisClusterPropertiesSetter>      _analysis_cluster_properties_setters;
        private List<OptimizationAnalysisClustersController>        _analysis_clusters_controllers;

        /// <summary>
        /// Worker controller copies handed to MultiThreading.
        /// </summary>
        private LockFreeQueue<OptimizationAnalysisClustersController> _free_analysis_clusters_controllers;

        /// <summary>
        /// Thread that entered Optimize; Stop interrupts and aborts this thread.
        /// </summary>
        private Thread _calculation_thread;

        private AnalysisClustersController _analysis_clusters_controller;
        private AnalysisContext            _analysis_context;
        
        private TargetFunction             _target_function;

        /// <summary>
        /// Position of the cluster whose AnalysisContext is the one passed to Optimize, used to
        /// pick the same cluster in each copy.
        /// </summary>
        private int _analysis_context_index = -1;

        private OptimizationParameterCollection             _parameters_to_optimize;

        public override void Serialize(Serializer serializer)
        {
            // Serialization always throws for optimization algorithms.
            throw new NotSupportedException("OptimizationAlgorithm can't be serialized");
        }
        /// <summary>
        /// Subclass search loop, called after setup on the thread that called the public Optimize.
        /// Its return ends a single-threaded run, or starts the wait for queued tasks in a
        /// multithreaded run.
        /// </summary>
        public abstract void Optimize();

        #region Props/Events
        [System.Diagnostics.DebuggerHidden]
        public override string Name
        {
            get
            {
                return IGraphComponentImpl.Name(GetType());
            }
        }
        [System.Diagnostics.DebuggerHidden]
        public override string Category
        {
            get
            {
                return IGraphComponentImpl.Category(GetType());
            }
        }
        public override GraphComponent GraphComponent
        {
            get { return null; }
        }
        /// <summary>
        /// Chooses the threaded or single-threaded path. It is read during setup, in Recalculate,
        /// in RecalculateAsync and again in cleanup, so cleanup only matches setup if the value
        /// stays fixed during a run.
        /// </summary>
        protected virtual bool UseMultiThreading
        {
            get { return false; }
        }
        public delegate void IntegerValueEventHandler(int value);
        public event EventHandler OptimizationStarted;
        public event EventHandler OptimizationStopped;

        /// <summary>
        /// Carries the controller and context to strategy recalculation; a handler may replace
        /// AnalysisContext, and Recalculate and RecalculationTask.Perform both read it back
        /// afterwards.
        /// </summary>
        public class RecalculateEventArgs : EventArgs
        {
            public AnalysisClustersController      AnalysisClustersController;
            public AnalysisContext                 AnalysisContext;
            
            public RecalculateEventArgs(AnalysisClustersController analysisClustersController, AnalysisContext analysisContext)
            {
                AnalysisClustersController = analysisClustersController;
                AnalysisContext = analysisContext;
            }
        }

        public event EventHandler<RecalculateEventArgs> RecalculateStrategies;

        public event IntegerValueEventHandler UpdateOptimizationStepsCount;
        public event IntegerValueEventHandler CurrentStepChanged;
        public delegate void NewTargetFunctionValueEventHandler(double value, double[] parameters);
        public event NewTargetFunctionValueEventHandler NewTargetFunctionValue;

        public delegate void NewTargetFunctionValueEventHandler2(double value, OptimizationParameterCollection parameters);

        public event NewTargetFunctionValueEventHandler2 NewTargetFunctionValue2;

        #endregion
        public void Optimize(AnalysisClustersController analysisClustersController, AnalysisContext analysisContext, TargetFunction targetFunction, OptimizationParameterCollection parametersToOptimize, List<IAnalysisClusterPropertiesSetter> analysisClusterPropertiesSetters)
        {
            bool abort_ocurred = false;
            try
            {
                // Clear any leftover signal so an earlier Stop cannot release the first throttle
                // wait.
                _generate_new_tasks.Reset(); 

                _analysis_cluster_properties_setters = analysisClusterPropertiesSetters;

                // Remember the calling thread so Stop can target it, then clear any stop flag left
                // from an earlier run.
                _calculation_thread = Thread.CurrentThread;
                Interlocked.Exchange(ref _shut_down, 0L);

                _optimization_started.Set();
                _optimization_was_stopped_event.Reset();

                // The run works on this copy. The caller's controller is only used to locate the
                // context and, in the threaded path, is passed to MultiThreading.
                _analysis_clusters_controller = new OptimizationAnalysisClustersController(analysisClustersController);

                for (int i = 0; i < analysisClustersController.Count; i++)
                {
                    if (analysisClustersController[i].AnalysisContext == analysisContext)
                    {
                        _analysis_context_index = i;
                        break;
                    }
                }
                // Take the context from the copy at the same index, so the search reads the copied
                // cluster's context.
                _analysis_context = _analysis_clusters_controller[_analysis_context_index].AnalysisContext;
               
                _target_function = targetFunction;

                update_analysis_clusters_controller_settings(_analysis_clusters_controller);

                _stop_optimization_event.Reset();
                _optimization_was_stopped_event.Reset();
            
                // Parameters are rebound to the strategies inside the copy, so subclasses changing
                // parameter values affect the copy.
                _parameters_to_optimize = create_parameters_to_optimize(parametersToOptimize, analysisClustersController, _analysis_clusters_controller);

                if (UseMultiThreading)
                {

                    _analysis_clusters_controllers = new List<OptimizationAnalysisClustersController>();

                    _free_analysis_clusters_controllers = new LockFreeQueue<OptimizationAnalysisClustersController>();

                    // One configured copy per available processor, each queued as free for a
                    // worker to take.
                    for (int i = 0; i < MultiThreading.AvailableProcessorsCount; i++)
                    {

                        OptimizationAnalysisClustersController analysisClustersControllerCopy = new OptimizationAnalysisClustersController(_analysis_clusters_controller);
                        _analysis_clusters_controllers.Add(analysisClustersControllerCopy);
                        update_analysis_clusters_controller_settings(analysisClustersControllerCopy);
                        _free_analysis_clusters_controllers.Enqueue(analysisClustersControllerCopy);
                    }
                    // MultiThreading gets a plain clone of the caller's parameters that has not
                    // been rebound, plus the original controller and the context index.
                    _multithreading = new MultiThreading(_free_analysis_clusters_controllers, _analysis_context_index, analysisClustersController, shallow_clone_parameters_to_optimize(parametersToOptimize), _generate_new_tasks ,_new_tasks_generated, TargetFunction);
                    _multithreading.Start();

                    if (OptimizationStarted != null)
                    {
                        OptimizationStarted(this, new EventArgs());
                    }

                    Optimize();
                }
                else
                {
                    // Held for the whole run and released by EndWrite in cleanup. While it is
                    // held, every cluster is flagged as being in optimization.
                    _analysis_clusters_controller.BeginWrite();

                    for (int i = 0; i < _analysis_clusters_controller.Count; i++)
                    {
                        _analysis_clusters_controller[i].InOptimization = true;
                    }
                  
                    if (OptimizationStarted != null)
                    {
                        OptimizationStarted(this, new EventArgs());
                    }

                    Optimize();
                }

                if (UseMultiThreading)
                {
                    // Tell MultiThreading that no more tasks will be generated, then poll every
                    // 100 ms while pumping Windows messages until the queued tasks finish or Stop
                    // is called.
                    _new_tasks_generated.Set();
                    while (!_multithreading.AllTasksComplete && !IsOptimizationStopped)
                    {
                        Thread.Sleep(100);
                        Application.DoEvents();
                    }    
                }
            }
            catch (ThreadAbortException)
            {
                // ResetAbort cancels the automatic rethrow of the abort raised by Stop, so the
                // method returns normally after cleanup. The flag makes cleanup reset the
                // controller locks.
                Thread.ResetAbort();
                abort_ocurred = true;
            }
            catch (ThreadInterruptedException)
            {
                // thread was been woken from its sleep or wait state.
                if ((Thread.CurrentThread.ThreadState & ThreadState.AbortRequested) == ThreadState.AbortRequested)
                {
                    // Stop interrupts a blocked thread before aborting it; the run only counts as
                    // aborted if an abort is already pending when the interrupt arrives.
                    Thread.ResetAbort();
                    abort_ocurred = true;
                }
            }
            finally
            {
                _optimization_started.Reset();
                // Stop's forced-abort loop ends once this handle is set.
                _optimization_was_stopped_event.Set();
                // Nested try so worker shutdown and lock release still run if an
                // OptimizationStopped handler throws.
                try
                {
                    if (OptimizationStopped != null)
                    {
                        OptimizationStopped(this, new EventArgs());
                    }
                }
                finally
                {
                    if (UseMultiThreading)
                    {
                        // Shut down the workers before disposing the controller copies they used.
                        _multithreading.ShutDown();
                        _multithreading = null;
                        _free_analysis_clusters_controllers = null;
                        for (int i = 0; i < _analysis_clusters_controllers.Count; i++)
                        {
                            _analysis_clusters_controllers[i].Dispose();
                        }
                        _analysis_clusters_controllers = null;
                    }

                    if (!UseMultiThreading)
                    {
                        for (int i = 0; i < _analysis_clusters_controller.Count; i++)
                        {
                            _analysis_clusters_controller[i].InOptimization = false;
                        }
                        
                        // Balance the BeginWrite from setup; after an abort the locks are also
                        // reset.
                        _analysis_clusters_controller.EndWrite();
                        if (abort_ocurred)
                        {
                            _analysis_clusters_controller.ResetLocks();
                        }
                    }
                }
            } 
        }


        /// <summary>
        /// Pairs setter i with cluster i, so it throws if there are fewer setters than clusters.
        /// </summary>
        private void update_analysis_clusters_controller_settings(AnalysisClustersController analysisClustersController)
        {
            for (int i = 0; i < analysisClustersController.Count; i++)
            {
                _analysis_cluster_properties_setters[i].UpdateAnalysisAnalysisClusterProperties(analysisClustersController[i]);
            }
        }

        /// <summary>
        /// Clones each parameter and points its technique at the strategy at the same cluster and
        /// strategy position in the second controller. For example, a parameter bound to cluster 1,
        /// strategy 2 of the initial controller ends up bound to cluster 1, strategy 2 of the copy.
        /// </summary>
        public static OptimizationParameterCollection create_parameters_to_optimize(OptimizationParameterCollection            parametersToOptimize , 
                                                                             AnalysisClustersController                     initialAnalysisClustersController, 
                                                                             AnalysisClustersController                     analysisClustersController)
        {
            OptimizationParameterCollection optimization_parameters = new OptimizationParameterCollection();

            for (int i = 0; i < parametersToOptimize.Count; i++)
            {
                OptimizationParameter parameter_to_optimize                = parametersToOptimize[i];
                OptimizationParameter new_analysis_clusters_controlers_parameter = (OptimizationParameter)parameter_to_optimize.Clone();

                AnalysisTechniqueWithContext analysis_technique_to_find = find_corresponding_analysis_technique(parameter_to_optimize.AnalysisTechnique, initialAnalysisClustersController, analysisClustersController);

                new_analysis_clusters_controlers_parameter.AnalysisTechnique = analysis_technique_to_find;

                optimization_parameters.Add(new_analysis_clusters_controlers_parameter);
            }
            return optimization_parameters;
        }

        /// <summary>
        /// Clones each parameter but leaves its AnalysisTechnique as Clone produced it, without
        /// rebinding.
        /// </summary>
        public static OptimizationParameterCollection shallow_clone_parameters_to_optimize(OptimizationParameterCollection parametersToOptimize)
        {
            OptimizationParameterCollection optimization_parameters = new OptimizationParameterCollection();

            for (int i = 0; i < parametersToOptimize.Count; i++)
            {
                OptimizationParameter parameter_to_optimize = parametersToOptimize[i];
                OptimizationParameter new_analysis_clusters_controlers_parameter = (OptimizationParameter)parameter_to_optimize.Clone();
                optimization_parameters.Add(new_analysis_clusters_controlers_parameter);
            }
            return optimization_parameters;
        }

        /// <summary>
        /// Finds the strategy by reference identity and returns the first match. If the technique
        /// is not in any cluster of the initial controller, it throws.
        /// </summary>
        private static AnalysisTechniqueWithContext find_corresponding_analysis_technique(AnalysisTechniqueWithContext analysisTechniqueToFind, 
                                                                                          AnalysisClustersController initialAnalysisClustersController, 
                                                                                          AnalysisClustersController analysisClustersControllerCopy)
        {
            for (int a = 0; a < initialAnalysisClustersController.Count; a++)
            {
                for (int i = 0; i < initialAnalysisClustersController[a].Strategies.Count; i++)
                {
                    if (ReferenceEquals(initialAnalysisClustersController[a].Strategies[i], analysisTechniqueToFind))
                    {
                        return analysisClustersControllerCopy[a].Strategies[i];
                    }
                }    
            }
            throw new Exception("Can't copy OptimizationParameters Collection. Error in find_corresponding_analysis_technique() method.");
        }

        public void Stop()
        {
            // Raise the flag first so IsOptimizationStopped turns true before any waiting begins,
            // then wake a producer blocked in RecalculateAsync.
            Interlocked.Exchange(ref _shut_down, 1L);

            _stop_optimization_event.Set();
            _generate_new_tasks.Set();
            if (!(_optimization_was_stopped_event.WaitOne(0, false)))
            {
                // allow application to gracefully stop..
                int retry = _stop_retries;
                // Grace period: pump messages and sleep one second per retry while the run has not
                // yet signalled that it stopped.
                while (!(_optimization_was_stopped_event.WaitOne(0, false)) && retry-- > 0)
                {
                    Application.DoEvents();
                    Thread.Sleep(1000);
                }
            }


            // Force the thread down: interrupt it if it is blocked, request an abort, and repeat
            // every 10 ms until cleanup sets the stopped event. Any exceptions are swallowed so
            // the loop can keep trying. The loop is skipped if Optimize never ran.
            while (_calculation_thread != null && !(_optimization_was_stopped_event.WaitOne(0, false)))
            {
                try
                {
                    if ((_calculation_thread.ThreadState & ThreadState.WaitSleepJoin) == ThreadState.WaitSleepJoin)
                        _calculation_thread.Interrupt();

                    _calculation_thread.Abort();
                    Thread.Sleep(10);
                }
                catch { }
            }
        }

        public AnalysisClustersController AnalysisClustersController
        {
            get
            {
                return _analysis_clusters_controller;
            }
        }

        public AnalysisContext AnalysisContext
        { get { return _analysis_context; } }

        public OptimizationParameterCollection ParametersToOptimize
        {
            get
            {
                return _parameters_to_optimize;
            }
        }

        public TargetFunction TargetFunction { get { return _target_function; } }

        /// <summary>
        /// Single-threaded recalculation. It raises RecalculateStrategies synchronously on the
        /// working copy and keeps whatever context the handlers leave in the arguments. It throws
        /// in threaded mode.
        /// </summary>
        protected void Recalculate()
        {
            if (!UseMultiThreading)
            {
                RecalculateEventArgs recalculation_event_args = new RecalculateEventArgs(AnalysisClustersController, AnalysisContext);
                    if (RecalculateStrategies != null)
                    {
                        RecalculateStrategies(this, recalculation_event_args);
                    }
                _analysis_context = recalculation_event_args.AnalysisContext;
            }
            else
                throw new Exception("Can't call Recalculate() method in multi-threaded optimization");

        }

        protected void RecalculateAsync()
        {
            if (UseMultiThreading)
            {
                // Throttle: with more than 20000 tasks queued, signal that tasks were generated
                // and block until the generate handle is set by MultiThreading or by Stop.
                if (_multithreading.TasksCount > 20000L)
                {
                    WaitHandle.SignalAndWait(_new_tasks_generated, _generate_new_tasks);
                }

                // Each task carries a clone of the current parameters, taken at queue time,
                // together with the handler delegates captured now.
                RecalculationTask recalculation_task = new RecalculationTask(
                                                            OnRecalculationDoneInternal, 
                                                            RecalculateStrategies, 
                                                            shallow_clone_parameters_to_optimize(ParametersToOptimize));

                _multithreading.QueueTask(recalculation_task);
            }
            else
                throw new Exception("Can't call RecalculateAsync() method in single-threaded optimization");
        }

        /// <summary>
        /// Adapts the worker callback to OnRecalculationDone, dropping the controller copy.
        /// </summary>
        protected void OnRecalculationDoneInternal(OptimizationAnalysisClustersController optimizationAnalysisClustersController, 
                                                   AnalysisContext analysisContext, 
                                                   OptimizationParameterCollection recalculationParameters, 
                                                   TargetFunction targetFunction)
        {
            OnRecalculationDone(analysisContext, recalculationParameters, targetFunction);
        }

        /// <summary>
        /// Threaded subclasses must override this to receive each task's result; the base version
        /// throws.
        /// </summary>
        protected virtual void OnRecalculationDone(AnalysisContext analysisContext, OptimizationParameterCollection recalculationParameters ,  TargetFunction targetFunction)
        {
            throw new NotImplementedException("void OnRecalculationDone(AnalysisClustersController analysisClustersController) method must be implemented in OptimizationAlgorithm");
        }
        public delegate void ParametersValueEventHandler(double[] parameters);

        /// <summary>
        /// Progress helpers that raise each event only when it has subscribers.
        /// </summary>
        protected void SetOptimizationStepsCount(int stepsCount)
        {
            if (UpdateOptimizationStepsCount != null)
                UpdateOptimizationStepsCount(stepsCount);
        }
        protected void SetCurrentOptimizationStep(int optimizationStep)
        {
            if (CurrentStepChanged != null)
                CurrentStepChanged(optimizationStep);
        }

        protected void SetNewTargetFunctionValue(double targetFunctionValue, double[] parameters)
        {
            if (NewTargetFunctionValue != null)
            {
                NewTargetFunctionValue(targetFunctionValue, parameters);
            }
        }

        protected void SetNewTargetFunctionValue(double targetFunctionValue, OptimizationParameterCollection parameters)
        {
            if (NewTargetFunctionValue2 != null)
            {
                NewTargetFunctionValue2(targetFunctionValue, parameters);
            }
        }

        /// <summary>
        /// True from a Stop call until the next run starts.
        /// </summary>
        public bool IsOptimizationStopped
        {
            get
            {
                // Interlocked read so a Stop on another thread is seen by polling loops such as
                // the wait for tasks in Optimize.
                return Interlocked.Read(ref _shut_down) == 1L;
            }
        }

        public delegate void RecalculationDoneHandler(OptimizationAnalysisClustersController optimizationAnalysisClustersController, AnalysisContext analysisContext, OptimizationParameterCollection recalculationParameters, TargetFunction targetFunction);

        /// <summary>
        /// Unit of work for one threaded recalculation. It applies its captured parameter values to
        /// the worker's parameters, runs the strategy handlers on the worker's controller copy, and
        /// passes the result to the done handler.
        /// </summary>
        private class RecalculationTask : Task
        {
            private RecalculationDoneHandler RecalculationDoneHandler;
            private EventHandler<RecalculateEventArgs> RecalculateStrategies;
            private LockFreeQueue<OptimizationAnalysisClustersController>         _free_analysis_clusters_controllers;

            private OptimizationParameterCollection _curent_optimization_parameters_values;

            public RecalculationTask(RecalculationDoneHandler recalculationDoneHandler, EventHandler<RecalculateEventArgs> recalculateStrategies, OptimizationParameterCollection curentOptimizationParametersValues)
            {
                RecalculationDoneHandler = recalculationDoneHandler;
                RecalculateStrategies    = recalculateStrategies;
                _curent_optimization_parameters_values = curentOptimizationParametersValues;
            }

            public override void Perform(OptimizationAnalysisClustersController analysisClustersController, 
                                         AnalysisContext analysisContext, 
                                         OptimizationParameterCollection optimizationParameters,
                                         TargetFunction targetFunction)
            {
                // Values are copied by position, so the worker's collection must list the same
                // parameters in the same order, with at least as many entries.
                for (int i = 0; i < _curent_optimization_parameters_values.Count; i++)
                {
                    optimizationParameters[i].Value = _curent_optimization_parameters_values[i].Value;
                }

                RecalculateEventArgs x;
                // The task, not the algorithm, is the sender here; the done handler receives
                // whatever context the strategy handlers left in the arguments.
                RecalculateStrategies(this, x = new RecalculateEventArgs(analysisClustersController, analysisContext));
                RecalculationDoneHandler(analysisClustersController, x.AnalysisContext, optimizationParameters ,targetFunction);

            }
        }
    }
}
