namespace melretix.Application.Framework {
  /// <summary>
  /// Handles UserMenuItem.DynamicMenuItemPopulate; the handler fills e.DynamicMenuItems.
  /// </summary>
  public delegate void DynamicMenuItemPopulateEventHandler(object sender, DynamicMenuItemPopulateEventArgs e);
}
