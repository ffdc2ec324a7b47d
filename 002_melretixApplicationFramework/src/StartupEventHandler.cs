namespace melretix.Application.Framework {
  /// <summary>
  /// Handles UserApplicationContext.Startup.
  /// </summary>
  public delegate void StartupEventHandler(object sender, StartupEventArgs e);
}
