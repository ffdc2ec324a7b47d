/*
 * Typed list of strings built on CollectionBase, with range adds from arrays or other collections
 * and a string-typed enumerator for foreach. Unlike FormCollection, it raises no change events.
 */
using System;
using System.Collections;

namespace melretix.Application.Framework{

  [Serializable()]
  public class StringCollection : CollectionBase {
  
    /// <summary>
    /// Wraps the base list's enumerator and casts Current to string; each public and explicit
    /// member forwards to that enumerator.
    /// </summary>
    public class StringEnumerator : IEnumerator {
      
      ICollection temp;
      
      IEnumerator baseEnumerator;

      public StringEnumerator(StringCollection mappings) {
        temp = (ICollection)mappings;
        baseEnumerator = temp.GetEnumerator();
      }

      public string Current {
        get {
          return (string)(baseEnumerator.Current);
        }
      }

      object IEnumerator.Current {
        get {
          return(baseEnumerator.Current);
        }
      }

      public bool MoveNext() {
        return baseEnumerator.MoveNext();
      }

      bool IEnumerator.MoveNext() {
        return baseEnumerator.MoveNext();
      }

      public void Reset() {
        baseEnumerator.Reset();
      }

      void IEnumerator.Reset() {
        baseEnumerator.Reset();
      }
    }
    
    public StringCollection() {
    }
    
    public StringCollection(StringCollection value) {
      AddRange(value);
    }
    
    public StringCollection(string[] value) {
      AddRange(value);
    }

    public string this[int index] {
      get {
        return (string)List[index];
      }
      set {
        List[index] = value;
      }
    }
    
    /// <summary>
    /// CollectionBase rejects null values, so Add or Insert with null throws ArgumentNullException.
    /// </summary>
    public int Add(string value) {
      return List.Add(value);
    }
    
    /// <summary>
    /// Adds in array order; a null array or collection throws when its Length or Count is read.
    /// </summary>
    public void AddRange(string[] value) {
      for (int i = 0; (i < value.Length); i = (i + 1)) {
        Add(value[i]);
      }
    }

    public void AddRange(StringCollection value) {
      for (int i = 0; (i < value.Count); i = (i + 1)) {
        Add(value[i]);
      }
    }

    /// <summary>
    /// Contains, IndexOf and Remove match by string equality, so equal text in a different string
    /// instance still matches.
    /// </summary>
    public bool Contains(string value) {
      return List.Contains(value);
    }

    public void CopyTo(string[] array, int index) {
      List.CopyTo(array, index);
    }

    public int IndexOf(string value) {
      return List.IndexOf(value);
    }

    public void Insert(int index, string value) {
      List.Insert(index, value);
    }

    /// <summary>
    /// Hides the base GetEnumerator so that foreach yields strings directly.
    /// </summary>
    new public StringEnumerator GetEnumerator() {
      return new StringEnumerator(this);
    }
    
    public void Remove(string value) {
      List.Remove(value);
    }
  }
}
