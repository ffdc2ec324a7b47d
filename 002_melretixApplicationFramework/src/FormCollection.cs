/*
 * Typed list of Form objects built on CollectionBase. It raises CollectionChanged after each
 * change made through its own Add, indexer set, Insert and Remove. AddRange and the copying
 * constructors therefore raise it once per form. Clear and RemoveAt, inherited from
 * CollectionBase, bypass these methods and raise nothing.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace melretix.Application.Framework{
  [Serializable()]
  public class FormCollection : CollectionBase 
    {
      
      /// <summary>
      /// Wraps the list's own enumerator and casts Current to Form; the public and explicit members
      /// forward to the same underlying enumerator.
      /// </summary>
      public class FormEnumerator : IEnumerator 
      {
      
        ICollection temp;
      
        IEnumerator baseEnumerator;

        public FormEnumerator(FormCollection mappings) {
          temp = (ICollection)mappings;
          baseEnumerator = temp.GetEnumerator();
        }

        public Form Current {
          get {
            return (Form)(baseEnumerator.Current);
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
    
      public FormCollection() {
      }
    
      /// <summary>
      /// Adds the forms one at a time through Add, so each addition fires the event, though no
      /// handler can be attached yet during construction.
      /// </summary>
      public FormCollection(FormCollection value) {
        AddRange(value);
      }
    
      public FormCollection(Form[] value) {
        AddRange(value);
      }

      public Form this[int index] {
        get {
          return (Form)List[index];
        }
        set {
          List[index] = value;
          FireCollectionChanged();
        }
      }
    
      public int Add(Form value) {
        int i = List.Add(value);
        FireCollectionChanged();
        return i;
      }
    
      public void AddRange(Form[] value) {
        for (int i = 0; (i < value.Length); i = (i + 1)) {
          Add(value[i]);
        }
      }

      public void AddRange(FormCollection value) {
        for (int i = 0; (i < value.Count); i = (i + 1)) {
          Add(value[i]);
        }
      }

      public bool Contains(Form value) {
        return List.Contains(value);
      }

      public void CopyTo(Form[] array, int index) {
        List.CopyTo((System.Array)array, index);
      }

      public int IndexOf(Form value) {
        return List.IndexOf(value);
      }

      public void Insert(int index, Form value) {
        List.Insert(index, value);
        FireCollectionChanged();
      }

      /// <summary>
      /// Hides CollectionBase.GetEnumerator so that foreach over a FormCollection yields Form-typed
      /// items.
      /// </summary>
      new public FormEnumerator GetEnumerator() {
        return new FormEnumerator(this);
      }
    
      public void Remove(Form value) {
        List.Remove(value);
        FireCollectionChanged();
      }

      public event EventHandler CollectionChanged;

      /// <summary>
      /// The null check skips raising the event when nobody has subscribed.
      /// </summary>
      protected void FireCollectionChanged() {
        if (CollectionChanged != null)
        {
          CollectionChanged(this, new EventArgs());
        }
      }
    }
}
