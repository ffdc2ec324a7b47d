/*
 * Event arguments carrying one work item; the private parameterless constructor forces callers to
 * supply it.
 */
using System;

namespace melretix.Threading {
	public class WorkItemEventArgs : EventArgs {
		private WorkItemEventArgs() : base() {}

		public WorkItemEventArgs(IWorkItem workItem) : base() {
			this.workItem = workItem;
		}

		private IWorkItem workItem;
		public IWorkItem WorkItem {
			get {
				return workItem;
			}
		}
	}
}
