using System;
using System.Collections.Generic;
using System.Collections;

namespace melretix.Collections.Generic
{
    /// <summary>
    /// Base class conforming to the <see cref="ICollection&lt;T&gt;"/> and <see cref="IList"/> interfaces,
    /// raising events on modification and adding some utility methods.
    /// </summary>
    /// <typeparam name="T">The type to conform the interface to.</typeparam>
    [Serializable]
    public class GenericListCollectionBaseWithEventsNoIndexer<T>
        : System.Runtime.Serialization.ISerializable, ICloneable, ICollection<T>, IList
    {
        /// <summary>
        /// The list wrapped by this class.
        /// </summary>
        private List<T> list = new List<T>();


        /// <summary>
        /// The inner list.
        /// </summary>
        protected List<T> InnerList
        {
            get { return list; }
        }
        private IList<T> List
        {
            get { return InnerList; }
        }
        #region query
        /// <summary>
        /// Returns the number of items in the collection.
        /// </summary>
        public virtual int Count
        {
            // The null check only matters while the list field is being replaced, as Clone does.
            get
            {
                if (list != null)
                    return list.Count;
                else
                    return 0;
            }
        }
        #endregion
        #region mutation
        /// <summary>
        /// Clears the collection.
        /// </summary>
        public virtual void Clear()
        {
            // Handlers run in this order: Clearing, then the list is emptied, then Cleared and
            // CollectionChanged fire.
            OnClear();
            InnerList.Clear();
            OnClearComplete();
        }

        /// <summary>
        /// Removes the element at a given index.
        /// </summary>
        /// <param name="index">The index of the element to remove.</param>
        public virtual void RemoveAt(int index)
        {
            // The range check runs before OnValidate so that no event fires for a bad index.
            if (index < 0 || index >= InnerList.Count)
                throw new ArgumentOutOfRangeException("index", index, "Index is out of range");

            T oldValue = InnerList[index];
            OnValidate(oldValue);
            // An exception from OnRemove stops the removal before the list is changed.
            OnRemove(index, oldValue);
            InnerList.RemoveAt(index);
            OnRemoveComplete(index, oldValue);
        }

        #endregion
        #region ICollection<T> Members
        bool ICollection<T>.IsReadOnly
        {
            get { return List.IsReadOnly; }
        }
        /// <summary>
        /// Copies the items of the collection to an array.
        /// </summary>
        /// <param name="array">The array receiving the items.</param>
        /// <param name="index">The index in the array where copying begins.</param>
        public virtual void CopyTo(T[] array, int index)
        {
            InnerList.CopyTo(array, index);
        }
        public virtual bool Contains(T value)
        {
            return InnerList.Contains(value);
        }
        /// <summary>
        /// Adds a value to the collection.
        /// </summary>
        /// <param name="value">The value to add.</param>
        public virtual void Add(T value)
        {
            // The new item's index is taken before adding, so it equals the old Count; with 3
            // items the index is 3.
            int index = InnerList.Count;
            OnValidate(value);
            OnInsert(index, value);

            InnerList.Add(value);
            // An exception from OnInsertComplete undoes the add, so a rejected item never stays in
            // the list.
            try
            {
                OnInsertComplete(index, value);
            }
            catch (Exception)
            {
                // If the insert is rejected by OnInsertComplete then
                // remove the item we added above.
                InnerList.RemoveAt(index);
                throw;
            }
        }
        /// <summary>
        /// Validates a value before it is added or removed. Does nothing by default.
        /// </summary>
        /// <param name="value">The value to validate.</param>
        public virtual void OnValidate(T value)
        {

        }
        /// <summary>
        /// Removes a given item from the collection.
        /// </summary>
        /// <param name="value">The item to remove.</param>
        /// <returns>True if the item was removed or false otherwise.</returns>
        public virtual bool Remove(T value)
        {
            // A missing item returns false.
            OnValidate(value);
            int index = InnerList.IndexOf(value);
            if (index < 0)
                return false;

            OnRemove(index, value);
            InnerList.RemoveAt(index);
            OnRemoveComplete(index, value);
            return true;
        }
        #endregion
        #region IList<T> Members
        public virtual int IndexOf(T value)
        {
            return InnerList.IndexOf(value);
        }
        /// <summary>
        /// Inserts an item into the collection.
        /// </summary>
        /// <param name="index">The index where to insert the item.</param>
        /// <param name="value">The item to insert.</param>
        public virtual void Insert(int index, T value)
        {
            // An index equal to Count is allowed and appends at the end.
            if (index < 0 || index > InnerList.Count)
                throw new ArgumentOutOfRangeException("index", index, "Index is out of range");
            OnValidate(value);
            OnInsert(index, value);
            InnerList.Insert(index, value);
            try
            {
                OnInsertComplete(index, value);
            }
            catch (Exception)
            {
                // If the insert is rejected by OnInsertComplete then
                // remove the item we added above.
                InnerList.RemoveAt(index);
                throw;
            }
        }

        System.Collections.Generic.IEnumerator<T> System.Collections.Generic.IEnumerable<T>.GetEnumerator()
        {
            return GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public System.Collections.Generic.IEnumerator<T> GetEnumerator()
        {
            return InnerList.GetEnumerator();
        }
        #endregion

        #region IList Members

        /// <summary>
        /// The non-generic IList members call the list directly and raise no events or validation.
        /// A value of the wrong type throws InvalidCastException.
        /// </summary>
        int IList.Add(object value)
        {
            List.Add((T)value);
            return List.Count - 1;
        }

        void IList.Clear()
        {
            List.Clear();
        }

        bool IList.Contains(object value)
        {
            return List.Contains((T)value);
        }

        int IList.IndexOf(object value)
        {
            return List.IndexOf((T)value);
        }

        void IList.Insert(int index, object value)
        {
            List.Insert(index, (T)value);
        }

        bool IList.IsFixedSize
        {
            get { return false; }
        }

        bool IList.IsReadOnly
        {
            get { return List.IsReadOnly; }
        }

        void IList.Remove(object value)
        {
            List.Remove((T)value);
        }

        void IList.RemoveAt(int index)
        {
            List.RemoveAt(index);
        }

        object IList.this[int index]
        {
            get
            {
                return List[index];
            }
            set
            {
                List[index] = (T)value;
            }
        }

        #endregion

        #region ICollection Members

        /// <summary>
        /// Copying through a typed array lets the target be any compatible Array.
        /// </summary>
        void ICollection.CopyTo(Array array, int index)
        {
            T[] tarr = new T[List.Count];
            List.CopyTo(tarr, 0);
            tarr.CopyTo(array, index);
        }

        int ICollection.Count
        {
            get { return List.Count; }
        }

        bool ICollection.IsSynchronized
        {
            get { return false; }
        }

        object ICollection.SyncRoot
        {
            get { return this; }
        }

        #endregion

        /// <summary>
        /// The handler set is synchronized, so handlers can be added and removed from several
        /// threads.
        /// </summary>
        protected EventHandlerSet EventHandlerSet = EventHandlerSet.Synchronized(new EventHandlerSet());

        public event CollectionClearEventHandler Clearing
        {
            add { EventHandlerSet.AddHandler(ClearingEventKey, value); }
            remove { EventHandlerSet.RemoveHandler(ClearingEventKey, value); }
        }
        public event CollectionClearEventHandler Cleared
        {
            add { EventHandlerSet.AddHandler(ClearedEventKey, value); }
            remove { EventHandlerSet.RemoveHandler(ClearedEventKey, value); }
        }
        public event CollectionModidicationEventHandler Inserting
        {
            add { EventHandlerSet.AddHandler(InsertingEventKey, value); }
            remove { EventHandlerSet.RemoveHandler(InsertingEventKey, value); }
        }
        public event CollectionModidicationEventHandler Inserted
        {
            add { EventHandlerSet.AddHandler(InsertedEventKey, value); }
            remove { EventHandlerSet.RemoveHandler(InsertedEventKey, value); }
        }
        public event CollectionModidicationEventHandler Removing
        {
            add { EventHandlerSet.AddHandler(RemovingEventKey, value); }
            remove { EventHandlerSet.RemoveHandler(RemovingEventKey, value); }
        }
        public event CollectionModidicationEventHandler Removed
        {
            add { EventHandlerSet.AddHandler(RemovedEventKey, value); }
            remove { EventHandlerSet.RemoveHandler(RemovedEventKey, value); }
        }
        public event CollectionModidicationEventHandler Setting
        {
            add { EventHandlerSet.AddHandler(SettingEventKey, value); }
            remove { EventHandlerSet.RemoveHandler(SettingEventKey, value); }
        }
        public event CollectionModidicationEventHandler Set
        {
            add { EventHandlerSet.AddHandler(SetEventKey, value); }
            remove { EventHandlerSet.RemoveHandler(SetEventKey, value); }
        }
        public event System.ComponentModel.CollectionChangeEventHandler CollectionChanged
        {
            add { EventHandlerSet.AddHandler(CollectionChangedEventKey, value); }
            remove { EventHandlerSet.RemoveHandler(CollectionChangedEventKey, value); }
        }
        /// <summary>
        /// Each event has its own key object, so handlers for different events never mix in the
        /// shared set.
        /// </summary>
        private object ClearingEventKey = new object();
        private object ClearedEventKey = new object();
        private object InsertingEventKey = new object();
        private object InsertedEventKey = new object();
        private object RemovingEventKey = new object();
        private object RemovedEventKey = new object();
        private object SettingEventKey = new object();
        private object SetEventKey = new object();
        private object CollectionChangedEventKey = new object();
        public GenericListCollectionBaseWithEventsNoIndexer()
        {
        }
        protected virtual void OnCollectionChanged(
           object sender,
           System.ComponentModel.CollectionChangeEventArgs e
                   )
        {
            EventHandlerSet.Fire(CollectionChangedEventKey, this, e);
        }
        /// <summary>
        /// This method will be called just before the indexer will change its value.
        /// It can be overridden to provide custom functionality.
        /// </summary>
        /// <param name="index">The index of the value to be changed.</param>
        /// <param name="oldValue">The items current value at the passed index.</param>
        /// <param name="newValue">The new value the item is going to change to.</param>
        protected virtual void OnSet(int index, T oldValue, T newValue)
        {
            EventHandlerSet.Fire(SettingEventKey, this, new CollectionModidicationEventArgs(index, newValue));
        }

        /// <summary>
        /// This method will be called just after the indexer will change its value.
        /// It can be overridden to provide custom functionality.
        /// </summary>
        /// <param name="index">The index of the value to be changed.</param>
        /// <param name="oldValue">The items old value at the passed index.</param>
        /// <param name="newValue">The new value the item now has.</param>
        protected virtual void OnSetComplete(int index, T oldValue, T newValue)
        {
            EventHandlerSet.Fire(SetEventKey, this, new CollectionModidicationEventArgs(index, newValue));
            // The changed element is read back from the list, so it must run after the new value
            // has been stored.
            OnCollectionChanged(this, new System.ComponentModel.CollectionChangeEventArgs(System.ComponentModel.CollectionChangeAction.Refresh, list[index]));
        }

        /// <summary>
        /// This method will be called before clearing the list.
        /// It can be overridden to provide custom functionality.
        /// </summary>
        protected virtual void OnClear()
        {
            EventHandlerSet.Fire(ClearingEventKey, this, new CollectionClearEventArgs());
        }

        /// <summary>
        /// This method will be called after clearing the list.
        /// It can be overridden to provide custom functionality.
        /// </summary>
        protected virtual void OnClearComplete()
        {
            EventHandlerSet.Fire(ClearedEventKey, this, new CollectionClearEventArgs());
            OnCollectionChanged(this, new System.ComponentModel.CollectionChangeEventArgs(System.ComponentModel.CollectionChangeAction.Refresh, null));
        }

        /// <summary>
        /// This method will be called just before inserting an item into the collection.
        /// It can be overridden to provide custom functionality.
        /// </summary>
        /// <param name="index">The index where the value will be inserted.</param>
        /// <param name="value">The value to be inserted.</param>
        protected virtual void OnInsert(int index, T value)
        {
            EventHandlerSet.Fire(InsertingEventKey, this, new CollectionModidicationEventArgs(index, value));
        }

        /// <summary>
        /// This method will be called just after an item was inserted into the collection.
        /// It can be overridden to provide custom functionality.
        /// The method will be called after the item has been inserted into the collection.
        /// This way it is possible to throw an exception and reject the inserted value.
        /// </summary>
        /// <param name="index">The index where the value will be inserted.</param>
        /// <param name="value">The value to be inserted.</param>
        protected virtual void OnInsertComplete(int index, T value)
        {
            EventHandlerSet.Fire(InsertedEventKey, this, new CollectionModidicationEventArgs(index, value));
            // The item is read back at its index, so this must run after the list has been
            // changed.
            OnCollectionChanged(this, new System.ComponentModel.CollectionChangeEventArgs(System.ComponentModel.CollectionChangeAction.Add, list[index]));
        }

        /// <summary>
        /// This method will be called just before removing an item from the collection.
        /// It can be overridden to provide custom functionality.
        /// The method will be called before the item is removed from the collection.
        /// It is possible to throw an exception and reject removing the value.
        /// </summary>
        /// <param name="index">The index of the value to be removed.</param>
        /// <param name="value">The value of the item to be removed.</param>
        protected virtual void OnRemove(int index, T value)
        {
            EventHandlerSet.Fire(RemovingEventKey, this, new CollectionModidicationEventArgs(index, value));
        }

        /// <summary>
        /// This method will be called just after an item was removed from the collection.
        /// It can be overridden to provide custom functionality.
        /// </summary>
        /// <param name="index">The index of the value removed.</param>
        /// <param name="value">The value of the item removed.</param>
        protected virtual void OnRemoveComplete(int index, T value)
        {
            EventHandlerSet.Fire(RemovedEventKey, this, new CollectionModidicationEventArgs(index, value));
            OnCollectionChanged(this, new System.ComponentModel.CollectionChangeEventArgs(System.ComponentModel.CollectionChangeAction.Remove, value));
        }

        public void FireCollectionChanged()
        {
            OnCollectionChanged(this, new System.ComponentModel.CollectionChangeEventArgs(System.ComponentModel.CollectionChangeAction.Refresh, null));
        }

        #region ISerializable Members
        public GenericListCollectionBaseWithEventsNoIndexer(
            System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
            throw new NotSupportedException();
        }

        public virtual void GetObjectData(
            System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
            throw new NotSupportedException();
        }
        #endregion
        #region ICloneable Members
        /// <summary>
        /// Returns a copy of this object.
        /// </summary>
        public virtual object Clone() {
            // MemberwiseClone would share the list and handlers with the original; both are
            // replaced so the copy gets its own contents and no subscribers.
            GenericListCollectionBaseWithEventsNoIndexer<T> ret = (GenericListCollectionBaseWithEventsNoIndexer<T>)
                this.MemberwiseClone();
            if (this.list != null)
                ret.list = new List<T>();
            ret.EventHandlerSet = new EventHandlerSet();
            for (int i = 0; i < Count; i++) {
                // Items are re-added through Add so the copy runs the same validation and insert
                // hooks as a normal add.
                ret.Add(list[i]); // calls validation methods
            }
            return ret;
        }
        #endregion
    }
}
