namespace melretix.Application.Framework.Documents {
  /// <summary>
  /// Handles Document.DocumentChanged.
  /// </summary>
  public delegate void DocumentChangedEventHandler(object sender, DocumentChangedEventArgs e);
}
