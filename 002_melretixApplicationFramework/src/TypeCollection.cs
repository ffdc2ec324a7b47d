using System;
using System.Collections;

namespace melretix.Application.Framework{

  /// <summary>
  /// Typed list of System.Type over CollectionBase, e.g. the registered document types.
  /// </summary>
  public class TypeCollection : CollectionBase {

    public TypeCollection() {
    }

    public Type this[int index] {
      get { return (Type)List[index]; }
      set { List[index] = value; }
    }

    public int Add(Type value) {
      return List.Add(value);
    }

    public void AddRange(TypeCollection value) {
      foreach (Type type in value)
        List.Add(type);
    }

    public bool Contains(Type value) {
      return List.Contains(value);
    }
  }
}
