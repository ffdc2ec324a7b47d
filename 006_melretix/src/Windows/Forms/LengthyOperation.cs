/*
 * Keeps a long-running loop on the UI thread responsive: the loop calls UpdateUserInterface often,
 * and this class pumps pending window messages with DoEvents only when more than the threshold has
 * passed since the last pump, then sleeps briefly.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace melretix.Windows.Forms
{
	public class LengthyOperation
	{
		public LengthyOperation(
			int updateThresholdInMilliseconds,
			int sleepTimeInMilliseconds)
		{
			this.UpdateThresholdInMilliseconds	= updateThresholdInMilliseconds;
			this.SleepTimeInMilliseconds		= sleepTimeInMilliseconds;
		}
		public LengthyOperation() : this(100, 5)
		{}

		public void UpdateUserInterface()
		{
			DateTime currentUpdateTime = DateTime.UtcNow;

			if ((currentUpdateTime - this.PreviousUpdateTime).TotalMilliseconds >
				this.UpdateThresholdInMilliseconds)
			{
				System.Windows.Forms.Application.DoEvents();

				this.PreviousUpdateTime = currentUpdateTime;

				Thread.Sleep(this.SleepTimeInMilliseconds);
			}
		}

		protected int UpdateThresholdInMilliseconds;
		protected int SleepTimeInMilliseconds;
		/// <summary>
		/// Set at construction, so calls made within the first threshold period (100 ms by default)
		/// do nothing.
		/// </summary>
		private DateTime PreviousUpdateTime = DateTime.UtcNow;
	}
}
