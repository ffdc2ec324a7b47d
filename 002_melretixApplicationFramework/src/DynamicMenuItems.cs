namespace melretix.Application.Framework {
  /// <summary>
  /// What kind of generated items a UserMenuItem adds when it pops up.
  /// </summary>
  public enum DynamicMenuItems {
    /// <summary>No generated items.</summary>
    None,
    /// <summary>The visible top-level forms of the application.</summary>
    FormsCollection,
    /// <summary>The MDI children of the menu's form.</summary>
    MdiChildren,
    /// <summary>Items filled in by a DynamicMenuItemPopulate handler.</summary>
    Custom
  }

  /// <summary>
  /// Where the generated items of a UserMenuItem go.
  /// </summary>
  public enum DynamicMenuItemsPosition {
    /// <summary>At DynamicMenuItemsAbsolutePosition.</summary>
    Absolute,
    /// <summary>Before the fixed items.</summary>
    First,
    /// <summary>After the fixed items.</summary>
    Last,
    /// <summary>Right after DynamicMenuItemsRelativePosition.</summary>
    Relative
  }

  /// <summary>
  /// Where separators are placed around the generated items of a UserMenuItem.
  /// </summary>
  public enum DynamicMenuItemsSeparator {
    Before,
    After,
    Both
  }
}
