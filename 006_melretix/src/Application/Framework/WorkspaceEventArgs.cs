/*
 * Event data that hands a single Workspace reference, given to the constructor, to event handlers.
 */
namespace melretix.Application.Framework
{
    public class WorkspaceEventArgs : System.EventArgs
    {
        public Workspace Workspace;
        public WorkspaceEventArgs(Workspace workspace)
        {
            this.Workspace = workspace;
        }
    }
}
