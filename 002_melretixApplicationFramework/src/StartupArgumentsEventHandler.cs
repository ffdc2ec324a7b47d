namespace melretix.Application.Framework {
  /// <summary>
  /// Handles UserApplicationContext.StartupArguments.
  /// </summary>
  public delegate void StartupArgumentsEventHandler(object sender, StartupArgumentsEventArgs e);
}
