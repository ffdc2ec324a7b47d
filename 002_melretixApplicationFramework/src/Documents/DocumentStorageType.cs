namespace melretix.Application.Framework.Documents {
  /// <summary>
  /// How documents of a type are stored; a type without DocumentStorageTypeAttribute is Binary.
  /// </summary>
  public enum DocumentStorageType {
    /// <summary>In its own file, written by the binary formatter.</summary>
    Binary,
    /// <summary>In its own file, written by the XML serializer.</summary>
    XML,
    /// <summary>Inside the workspace file, through ICustomSerializable.</summary>
    Embedded,
    /// <summary>Saved without asking and not kept when its frame closes.</summary>
    Temporary
  }
}
