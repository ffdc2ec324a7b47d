using System;

namespace melretix.Application.Framework
{
    //  Represents a docking panel attribute for plugin packaging
    [AttributeUsage(AttributeTargets.Class)]
    [Serializable]
    public class DockingPanelAttribute : Attribute
    {
        /// <summary>
        /// Marker only: it carries no data, and its presence on a class is the whole signal.
        /// Subclasses inherit it.
        /// </summary>
        public DockingPanelAttribute()
        {
        }
    }
}
