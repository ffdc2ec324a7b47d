namespace melretix.Threading
{
	/// <summary>
	/// The state of an IWorkItem, as reported by ChangedWorkItemStateEventArgs.
	/// </summary>
	public enum WorkItemState
	{
	}
}
