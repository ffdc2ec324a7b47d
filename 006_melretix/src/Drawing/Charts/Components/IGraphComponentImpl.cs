/*
 * Static helpers that read the GraphComponentAttribute placed directly on a component type,
 * ignoring inherited ones, and return its Name or Category, or null when the type has no such
 * attribute.
 */
using System;
using melretix.Application.PlugIns;

namespace melretix.Drawing.Charts.Components
{
  public class IGraphComponentImpl
  {
    #region Variables & Propirties
    static public string Name(Type componentType)
    {
      System.Attribute a = PlugInInfo.GetCustomAttribute(componentType, typeof(GraphComponentAttribute), false);
      if (a != null)
        return ((GraphComponentAttribute)a).Name;
      return null;
    }

    static public string Category(Type componentType)
    {
      System.Attribute a = PlugInInfo.GetCustomAttribute(componentType, typeof(GraphComponentAttribute), false);
      if (a != null)
        return ((GraphComponentAttribute)a).Category;
      return null;
    }
    #endregion Variables & Properties
  }
}
