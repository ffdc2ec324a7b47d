/*
 * Wraps a graph component or context as a decorator and records only which side, left, top, right
 * or bottom, it docks to. That side is the only state it reads or writes through the custom
 * serializer, and the serializer constructor rebuilds it from stored data.
 */
using melretix.Serialization;

namespace melretix.Drawing.Charts.Components
{
  [CustomSerializable("{46D7702B-96F7-46eb-BF24-759F3B1618B8}")]
  public class DockedComponent : GraphComponentDecorator, ICustomSerializable
  {
    #region Variables & Properties
    public enum DockStyle
    {
      Left,
      Top,
      Right,
      Bottom
    }
    protected DockStyle dock_style;
    #endregion Variables & Properties

    #region Construct & Destruct
    public DockedComponent(DockStyle dockStyle)
    {
      dock_style = dockStyle;
    }

    public DockedComponent(DockStyle dockStyle, GraphComponent aggComponent): base(aggComponent)
    {
      dock_style = dockStyle;
    }

    public DockedComponent(DockStyle dockStyle, GraphComponentContext aggContext): base(aggContext)
    {
      dock_style = dockStyle;
    }

    public DockedComponent(Serializer serializer)
    {
      Serialize(serializer);
    }
    #endregion Construct & Destruct

    #region ICustomSerializable Members
    virtual public void Serialize(Serializer serializer)
    {
      serializer.StartElement("DockedComponent");
      // The same assignment serves saving and loading, and the returned value is cast back to the
      // enum using its runtime type.
      dock_style = (DockStyle)serializer.DataElement("DockStyle", dock_style, dock_style.GetType());
      serializer.EndElement();
    }
    #endregion
  }
}
