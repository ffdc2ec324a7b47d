/*
 * Runs a pool of worker threads, one per logical processor, that take Task objects from a shared
 * lock-free queue and perform each one. Each worker sets itself up before waiting: it takes its
 * own clusters controller, builds its own target function and copies the optimization parameters
 * from the shared initial controller. It then blocks until Start releases it or shutdown wakes it.
 * Workers and the producer of tasks trade turns through two events: a worker signals
 * _generate_new_tasks and waits on _new_tasks_generated until the next batch has been queued.
 * ShutDown raises a flag, wakes blocked workers for a short time, then interrupts or aborts the
 * threads still running.
 */
#region Using Directives

using System;
using System.Threading;
using System.Windows.Forms;
using System.Globalization;

using System.Runtime.CompilerServices;

using melretix.Threading.Collections;

using talmeZa.Analysis.Parameters.Collections;
using talmeZa.Analysis.TargetFunctions;

#endregion

namespace talmeZa.Analysis
{
	#region MultiThreading

	internal class MultiThreading
	{
		#region Variables

		/// <summary>
		/// Each worker dequeues one controller here during its own setup.
		/// </summary>
		private LockFreeQueue<OptimizationAnalysisClustersController> _free_analysis_clusters_controllers;
		private LockFreeQueue<Thread> _threads;
		/// <summary>
		/// 0 while running and 1 once ShutDown has started. Workers read it between tasks.
		/// </summary>
		private long _shut_down;
		/// <summary>
		/// Counts workers that have finished setup and not yet left ThreadProc. ShutDown polls it
		/// to know when to stop waiting.
		/// </summary>
		private long _running_threads_count;
		/// <summary>
		/// Raised by QueueTask and lowered after each Perform. The value 100 triggers a request for
		/// a refill.
		/// </summary>
		private long _tasks_to_process_count;
		private AutoResetEvent _generate_new_tasks;
		private ManualResetEvent _new_tasks_generated;
		private AnalysisClustersController _initial_analysis_cluster_controller;
		private OptimizationParameterCollection _initial_parameters_to_optimize;
		private TargetFunction TargetFunction;
		
		private LockFreeQueue<Task> _work_queue = new LockFreeQueue<Task>();
		private ManualResetEvent _shut_down_event = new ManualResetEvent(false);
		private ManualResetEvent _start_processing = new ManualResetEvent(false);
		private int _analysis_context_index = -1;
		private static int _logical_processors_count;

		/// <summary>
		/// Hands out worker numbers 0, 1, 2 and so on under lock(this). Only worker 0 waits for the
		/// first batch and asks for new batches when the queue runs empty.
		/// </summary>
		private int thread_number;
		/// <summary>
		/// Sets how many 10 ms polling rounds ShutDown runs. The count goes down and is never set
		/// back.
		/// </summary>
		private int _stop_retries = 100;

		#endregion
		#region Constructors/Destructor

		static MultiThreading()
		{
			_logical_processors_count = AvailableProcessorsCount;
		}

		public MultiThreading(LockFreeQueue<OptimizationAnalysisClustersController> analysisClustersControllers,
			int analysisContextIndex, AnalysisClustersController initialAnalysisClusterController,
				OptimizationParameterCollection initialParametersToOptimize, AutoResetEvent generateNewTasks, ManualResetEvent newTasksGenerated,
					TargetFunction targetFunction)
		{
			TargetFunction = targetFunction;
			_generate_new_tasks = generateNewTasks;
			_new_tasks_generated = newTasksGenerated;
			_initial_analysis_cluster_controller = initialAnalysisClusterController;
			_initial_parameters_to_optimize = initialParametersToOptimize;
			_free_analysis_clusters_controllers = analysisClustersControllers;
			_analysis_context_index = analysisContextIndex;
			_threads = new LockFreeQueue<Thread>();
			// On an 8-processor machine this starts threads named "WT #1" to "WT #8".
			int num = AvailableProcessorsCount;

			for (int i = 0; i < num; i++)
			{
				Thread thread = new Thread(ThreadProc);
				// Workers format and parse culture-sensitive values as en-us, whatever the system
				// culture is.
				thread.CurrentCulture = CultureInfo.CreateSpecificCulture("en-us");
				thread.CurrentUICulture = CultureInfo.CreateSpecificCulture("en-us");
				thread.Name = "WT #" + (i + 1);
				_threads.Enqueue(thread);
				// Each thread starts at once and runs its setup. It then blocks in WaitAny until
				// Start or shutdown.
				thread.Start();
			}
		}

		/// <summary>
		/// The finalizer runs the same shutdown path as an explicit call.
		/// </summary>
		~MultiThreading()
		{
			ShutDown();
		}

		#endregion

		#region Properties

		public static int AvailableProcessorsCount
		{
			get { return Environment.ProcessorCount; }
		}

		public long TasksCount
		{
			get { return Interlocked.Read(ref _tasks_to_process_count); }
		}

		public bool AllTasksComplete
		{
			get { return Interlocked.Read(ref _tasks_to_process_count) <= 0; }
		}

		public static bool IsMultiProcessorMachine
		{
			get { return _logical_processors_count > 1; }
		}

		public void Start()
		{
			// Clears any pending _generate_new_tasks signal before the workers are released.
			_generate_new_tasks.Reset();
			_start_processing.Set();
		}

		public void QueueTask(Task task)
		{
			// The counter goes up before the task becomes visible, so a worker's decrement can
			// never get ahead of the count.
			Interlocked.Increment(ref _tasks_to_process_count);
			_work_queue.Enqueue(task);
		}

		#endregion

		#region ThreadProc

		private void ThreadProc()
		{
			Task task = default(Task);
			try
			{
				Thread currentThread = Thread.CurrentThread;
				OptimizationAnalysisClustersController clustersController = _free_analysis_clusters_controllers.Dequeue();
				AnalysisContext analysisContext = clustersController[_analysis_context_index].AnalysisContext;
				
				OptimizationParameterCollection parametersToOptimize;

				int num;
				// Each worker gets its own instance of the supplied target function's runtime
				// type. It is built through a constructor that takes this worker's
				// AnalysisContext.
				TargetFunction targetFunction = (TargetFunction)Activator.CreateInstance(TargetFunction.GetType(), new object[] { analysisContext });

                // Serializes worker numbering and the parameter copy. The copy reads the shared
                // initial controller between BeginWrite and EndWrite.
                lock (this)
				{
					num = thread_number;
					thread_number++;

					try
					{
						_initial_analysis_cluster_controller.BeginWrite();

                        parametersToOptimize = OptimizationAlgorithm.create_parameters_to_optimize(_initial_parameters_to_optimize,
                            _initial_analysis_cluster_controller, clustersController);
					}
					finally
					{
						_initial_analysis_cluster_controller.EndWrite();
					}
				}

				if (num == 0)
				{
					_new_tasks_generated.WaitOne();
				}
				
				clustersController.SetCalculationThread(Thread.CurrentThread);

				try
				{
					Interlocked.Increment(ref _running_threads_count);
					WaitHandle[] handles = {_start_processing, _shut_down_event};

					// Index 1 means the shutdown event fired before Start. The worker leaves, and
					// the finally block still lowers the running count.
					if( WaitHandle.WaitAny( handles ) == 1 )
					{
						return;
					}

					while (Interlocked.Read(ref _shut_down) == 0)
					{
						while (_work_queue.Dequeue(out task))
						{
							task.Perform(clustersController, analysisContext, parametersToOptimize, targetFunction);

							// Only the worker whose decrement lands on exactly 100 asks for a
							// refill, then blocks until the producer signals. For example, 101
							// pending becomes 100 after one task, and the refill is requested
							// before the queue drains.
							if (Interlocked.Decrement(ref _tasks_to_process_count) == 100)
							{
								_new_tasks_generated.Reset();
								WaitHandle.SignalAndWait(_generate_new_tasks, _new_tasks_generated);
							}

							if (Interlocked.Read( ref _shut_down) == 1)
								return;
						}

						// Only the first-numbered worker asks for a new batch; the others spin
						// with Sleep(0) while the queue is empty.
						if( num > 0 )
						{
							Thread.Sleep( 0 );
							continue;
						}

						// Worker 0 found the queue empty. It asks for a new batch and blocks until
						// the producer sets _new_tasks_generated.
						_new_tasks_generated.Reset();
						WaitHandle.SignalAndWait( _generate_new_tasks, _new_tasks_generated );
					}
				}
				finally
				{
					Interlocked.Decrement(ref _running_threads_count);
				}
			}
			catch (ThreadAbortException)
			{
				// Cancels the automatic re-raise of the abort so the thread ends by returning from
				// ThreadProc.
				Thread.ResetAbort();
			}
			catch (ThreadInterruptedException)
			{
				// If an abort was requested along with the interrupt, the abort is cancelled too.
				if ((Thread.CurrentThread.ThreadState & ThreadState.AbortRequested) == ThreadState.AbortRequested)
					Thread.ResetAbort();
			}
		}

		#endregion
		#region ShutDown

		public void ShutDown()
		{
			Interlocked.Exchange(ref _shut_down, 1);

			// Each round sets both events so workers blocked in WaitAny or waiting for a batch
			// wake and see the flag. With 100 retries this waits up to about one second.
			while (Interlocked.Read(ref _running_threads_count) > 0 && _stop_retries-- > 0)
			{
				_shut_down_event.Set();
				_new_tasks_generated.Set();
				Thread.Sleep(10);
			}

			AbortThreads();
			_threads = null;
			Interlocked.Exchange(ref _running_threads_count, 0);
		}
		
		#endregion
		#region Static Members

		public static void SleepZero()
		{
			if (IsMultiProcessorMachine)
				Thread.SpinWait(128);
			else
				Thread.Sleep(0);
		}

		#endregion
		#region Aborting Threads

		/// <summary>
		/// Each queued thread is dequeued once and handled by its state. _threads is null after
		/// ShutDown, so a second call returns at once.
		/// </summary>
		public void AbortThreads()
		{
			if (_threads == null)
				return;

			Thread thread = default(Thread);

			for( ;; )
			{
				if( !_threads.Dequeue( out thread ) )
					return;

				// Exceptions from reading the state, Interrupt or Abort are swallowed, so the
				// remaining threads are still handled.
				try
				{
					if (thread.ThreadState == ThreadState.Stopped)
					{
						continue;
					}
					else if ((thread.ThreadState & ThreadState.WaitSleepJoin) == ThreadState.WaitSleepJoin)
					{
						// A blocked thread is interrupted, and ThreadProc catches the
						// ThreadInterruptedException. DoEvents then pumps messages for the calling
						// thread.
						thread.Interrupt();
						Thread.Sleep(100);
						Application.DoEvents();
					}
					else if ((thread.ThreadState & ThreadState.AbortRequested) == ThreadState.AbortRequested || (thread.ThreadState & ThreadState.Aborted) == ThreadState.Aborted)
					{
						continue;
					}
					else
					{
						// Running threads that have no abort pending are aborted.
						thread.Abort();
						Thread.Sleep(100);
						Application.DoEvents();
					}

				}
				catch
				{
				}
			}
		}

		#endregion
	}

	#endregion
}
