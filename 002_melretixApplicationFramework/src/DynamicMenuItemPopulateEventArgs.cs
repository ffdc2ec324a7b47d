/*
 * Event data that a Custom dynamic menu handler fills with the items to show; if left null, the
 * menu treats it as no items.
 */
using System;

namespace melretix.Application.Framework {
  public class DynamicMenuItemPopulateEventArgs : System.EventArgs {
    private System.Collections.ICollection m_dynamicMenuItems;
    public DynamicMenuItemPopulateEventArgs() {
    }

    public System.Collections.ICollection DynamicMenuItems {
      get {
        return m_dynamicMenuItems;
      }
      set {
        m_dynamicMenuItems = value;
      }
    }
  }
}
