/*
 * Event arguments that carry a work item's state from before a change, next to the work item kept
 * by the base class.
 */
namespace melretix.Threading
{
	public class ChangedWorkItemStateEventArgs : WorkItemEventArgs
	{
		private WorkItemState previousState;

		public ChangedWorkItemStateEventArgs(IWorkItem workItem, WorkItemState previousState) : base(workItem)
		{
			this.previousState = previousState;
		}

		public WorkItemState PreviousState
		{
			get { return this.previousState; }
		}
	}
}
