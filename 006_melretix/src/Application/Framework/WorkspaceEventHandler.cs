namespace melretix.Application.Framework
{
    /// <summary>
    /// Handles the static workspace events (NewWorkspace, WorkspaceRemoved, WorkspaceChanged,
    /// CurrentChanged).
    /// </summary>
    public delegate void WorkspaceEventHandler(WorkspaceEventArgs e);
}
