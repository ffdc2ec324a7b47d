/*
 * Adds step counting to the throttled UI pump. The caller advances CurrentStep, usually through
 * NextStep, and the setter raises ProcessStep at most once per progressEventStep steps. Each
 * notification reports the step rounded down to that granularity, together with the total.
 * PercentDone derives a percentage from the same two counters.
 */
using System;
using System.Windows.Forms;

namespace melretix.Windows.Forms
{
	/// <example>
	/// LengthyOperationWithProgressSupport op = new LengthyOperationWithProgressSupport(2);
	/// op.ProcessStep+=new LengthyOperationProgressStepEventHandler(op_ProcessStep);
	/// 
	/// for (int i = 0; i < 2; i++)
	/// {
	///		op.NextStep();
	///		op.UpdateUserInterface();
	/// }
	/// </example>
	public class LengthyOperationWithProgressSupport : LengthyOperation
	{
		public LengthyOperationWithProgressSupport(
			int updateThresholdInMilliseconds,
			int sleepTimeInMilliseconds,
			int progressSteps,
			int progressEventStep) : base(updateThresholdInMilliseconds,sleepTimeInMilliseconds)
		{
			_steps = progressSteps;
			_progress_event_step = progressEventStep;
		}
		public LengthyOperationWithProgressSupport(
			int progressSteps,
			int progressEventStep) : this(100, 5, progressSteps, progressEventStep)
		{}
		public LengthyOperationWithProgressSupport(
			int progressSteps) : this(progressSteps, 1)
		{}
		public LengthyOperationWithProgressSupport()
			: this(0,1)
		{}

		public void NextStep()
		{
			this.CurrentStep++;
		}

		public int Steps
		{
			get
			{
				return _steps;
			}
			set
			{
				_steps = value;
			}
		}
		public int CurrentStep
		{
			get
			{
				return _step;
			}
			set
			{
				// Accepts 0 through Steps inclusive; any other value throws and leaves the state
				// unchanged.
				if ((value>=0) && (value<=_steps))
				{
					_step = value;
					// Fires while the last report is still zero, or once the step is at least one
					// granularity past the last report. With granularity 10: setting 3 fires with
					// 0, 10 fires with 10, 15 is silent, and 35 fires with 30.
					if (value - _last_progress_event_fired_step >= _progress_event_step || _last_progress_event_fired_step==0)
					{
						_last_progress_event_fired_step = (int)Math.Floor((double)value/(double)_progress_event_step)*_progress_event_step;
						if (ProcessStep!=null)
							ProcessStep(this,new LengthyOperationProgressStepEventArgs(_last_progress_event_fired_step, _steps));
					}
				}
				else
				{
					throw new ArgumentOutOfRangeException ("CurrentStep", value, "Current step must be >= 0 and < Steps");
				}
			}
		}

		public float PercentDone
		{
			get
			{
				// The integer step is divided by a float total, so 25 of 200 gives 12.5.
				return _step/(float)_steps*100;
			}
		}

		private int _step=0;
		private int _steps=1;
		private int _progress_event_step=1;
		private int _last_progress_event_fired_step=0;

		public event LengthyOperationProgressStepEventHandler ProcessStep;
	}

	public delegate void LengthyOperationProgressStepEventHandler(object sender,  LengthyOperationProgressStepEventArgs e);
}
