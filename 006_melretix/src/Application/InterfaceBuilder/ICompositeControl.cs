namespace melretix.Application.InterfaceBuilder
{
    /// <summary>
    /// A control that takes sub-controls (items, headers) between InterfaceBuilder.Start and End.
    /// </summary>
    public interface ICompositeControl
    {
        void AddSubControl(SubControl subControl);
    }

    /// <summary>
    /// A control whose items are pushed to the screen when its composite is ended or repopulated.
    /// </summary>
    public interface IUpdatebleItems
    {
        void UpdateItems();
    }
}
