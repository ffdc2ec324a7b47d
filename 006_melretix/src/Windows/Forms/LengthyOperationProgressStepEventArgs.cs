/*
 * Carries one progress notification: the step value being reported and the total step count, both
 * fixed at construction.
 */
using System;

namespace melretix.Windows.Forms
{
	public class LengthyOperationProgressStepEventArgs : EventArgs
	{
		public LengthyOperationProgressStepEventArgs (int step, int steps)
		{
			_step = step;
			_steps = steps;
		}

		public int Step
		{
			get
			{
				return _step;
			}
		}
		public int Steps
		{
			get
			{
				return _steps;
			}
		}

		private int _step;
		private int _steps;
	}
}
