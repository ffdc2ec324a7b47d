using System;

namespace melretix.Application.Framework.Documents {
  /// <summary>
  /// Bitmask of a document's state.
  /// </summary>
  [Flags]
  public enum DocumentState {
    /// <summary>Changed since it was loaded or saved.</summary>
    Modified = 1,
    /// <summary>May not be saved.</summary>
    ReadOnly = 2
  }
}
