namespace melretix.Application.InterfaceBuilder
{
    /// <summary>
    /// A builder control backed by a Windows Forms control; containers place Control in their own
    /// native control tree.
    /// </summary>
    public interface IWFControl
    {
        System.Windows.Forms.Control Control { get; }
    }
}
