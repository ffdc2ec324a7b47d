/*
 * Extends GenericListCollectionBase<T> so that its change hooks raise public events. Each hook
 * override fires a handler list kept in one EventHandlerSet. Each Complete hook also raises
 * CollectionChanged with a matching CollectionChangeAction. The event accessors only add or remove
 * delegates under a per-instance key object, and the On* overrides fire by that same key. Cloning
 * gives the copy its own handler set, and serialization through ISerializable is refused.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace melretix.Collections.Generic
{
	[Serializable]
	public class GenericListCollectionBaseWithEvents<T> : 
		GenericListCollectionBase<T>, System.Runtime.Serialization.ISerializable
	{
        /// <summary>
        /// Single store for every event delegate of this instance, indexed by the key objects
        /// below. Accessors and Fire calls go through the Synchronized wrapper, except in a clone,
        /// where Clone replaces the set.
        /// </summary>
        protected EventHandlerSet EventHandlerSet = melretix.EventHandlerSet.Synchronized(new EventHandlerSet()); 
        
        /// <summary>
        /// Each event has its own key object, created per instance. Object identity, not value,
        /// separates the handler lists, so no two keys may be the same object.
        /// </summary>
        private  object ClearingEventKey                = new object();
        public   event CollectionClearEventHandler Clearing {
            add     { this.EventHandlerSet.AddHandler(ClearingEventKey, value); }
            remove  { this.EventHandlerSet.RemoveHandler(ClearingEventKey, value); }
        }
        private  object ClearedEventKey                 = new object();
        public   event CollectionClearEventHandler       Cleared {
            add     { this.EventHandlerSet.AddHandler(ClearedEventKey, value); }
            remove  { this.EventHandlerSet.RemoveHandler(ClearedEventKey, value); }
        }
        private  object InsertingEventKey               = new object();
        public   event CollectionModidicationEventHandler Inserting {
            add     { this.EventHandlerSet.AddHandler(InsertingEventKey, value); }
            remove  { this.EventHandlerSet.RemoveHandler(InsertingEventKey, value); }
        }
        private  object InsertedEventKey                = new object();
        public   event CollectionModidicationEventHandler Inserted {
            add     { this.EventHandlerSet.AddHandler(InsertedEventKey, value); }
            remove  { this.EventHandlerSet.RemoveHandler(InsertedEventKey, value); }
        }
        private  object RemovingEventKey                = new object();
        public   event CollectionModidicationEventHandler Removing {
            add     { this.EventHandlerSet.AddHandler(RemovingEventKey, value); }
            remove  { this.EventHandlerSet.RemoveHandler(RemovingEventKey, value); }
        }
        private  object RemovedEventKey                 = new object();
        public   event CollectionModidicationEventHandler Removed {
            add     { this.EventHandlerSet.AddHandler(RemovedEventKey, value); }
            remove  { this.EventHandlerSet.RemoveHandler(RemovedEventKey, value); }
        }
        private  object SettingEventKey                 = new object();
        public   event CollectionModidicationEventHandler Setting {
            add     { this.EventHandlerSet.AddHandler(SettingEventKey, value); }
            remove  { this.EventHandlerSet.RemoveHandler(SettingEventKey, value); }
        }
        private  object SetEventKey                     = new object();
        public   event CollectionModidicationEventHandler Set {
            add     { this.EventHandlerSet.AddHandler(SetEventKey, value); }
            remove  { this.EventHandlerSet.RemoveHandler(SetEventKey, value); }
        }
        private  object CollectionChangedEventKey       = new object();
        public event CollectionChangeEventHandler CollectionChanged {
            add     { this.EventHandlerSet.AddHandler(CollectionChangedEventKey, value); }
            remove  { this.EventHandlerSet.RemoveHandler(CollectionChangedEventKey, value); }
        }
        
        
		public GenericListCollectionBaseWithEvents()
			: base()
		{
		}

		/// <summary>
		/// Raises CollectionChanged. The sender argument is ignored, and handlers receive this
		/// collection as sender. A derived class can override this to see every change, because all
		/// Complete hooks and FireCollectionChanged route through here.
		/// </summary>
		protected virtual void OnCollectionChanged(object sender, CollectionChangeEventArgs e)
        {
			EventHandlerSet.Fire(CollectionChangedEventKey, this, e);
		}

		protected override void OnSet(int index, T oldValue, T newValue) 
		{
			// Only the index and the new value reach Setting handlers; oldValue is not put into
			// the event arguments.
			EventHandlerSet.Fire( SettingEventKey, this, new CollectionModidicationEventArgs(index, newValue));
		}
		
		protected override void OnSetComplete(int index, T oldValue, T newValue) 
		{
			EventHandlerSet.Fire( SetEventKey, this, new CollectionModidicationEventArgs(index, newValue));
			// Reads the element back through the virtual indexer, so an override of this[] decides
			// which item CollectionChanged reports. The action is Refresh, not Add or Remove.
			OnCollectionChanged(this, new CollectionChangeEventArgs(CollectionChangeAction.Refresh, this[index]));
		}

		protected override void OnClear() 
		{
			EventHandlerSet.Fire( ClearingEventKey, this, new CollectionClearEventArgs());
		}

		protected override void OnClearComplete() 
		{
			EventHandlerSet.Fire( ClearedEventKey, this, new CollectionClearEventArgs());
			// A clear reports Refresh with a null element, since no single item applies.
			OnCollectionChanged(this, new CollectionChangeEventArgs(CollectionChangeAction.Refresh, null));
		}

		protected override void OnInsert(int index, T value) 
		{
			EventHandlerSet.Fire( InsertingEventKey, this, new CollectionModidicationEventArgs(index, value));
		}
		

		protected override void OnInsertComplete(int index, T value) {
			EventHandlerSet.Fire( InsertedEventKey, this, new CollectionModidicationEventArgs(index, value));
			// Reports Add with the element read back at the insert index.
			OnCollectionChanged(this, new CollectionChangeEventArgs(CollectionChangeAction.Add, this[index]));
		}

		protected override void OnRemove(int index, T value) 
		{
			EventHandlerSet.Fire( RemovingEventKey, this, new CollectionModidicationEventArgs(index, value));
		}

		protected override void OnRemoveComplete(int index, T value) 
		{
			EventHandlerSet.Fire( RemovedEventKey, this, new CollectionModidicationEventArgs(index, value));
			// Reports the removed element from the value passed in rather than from this[index].
			OnCollectionChanged(this, new CollectionChangeEventArgs(CollectionChangeAction.Remove, value));
		}
		
		/// <summary>
		/// Causes the collection to both fire the event handlers,
		/// and to re-evaluate its items for validity.
		/// </summary>
		public void FireCollectionChanged()
		{
			// Raises the same Refresh-with-null notification as a completed clear, without
			// changing the list, and goes through the virtual OnCollectionChanged.
			OnCollectionChanged(this, new CollectionChangeEventArgs(CollectionChangeAction.Refresh, null));
		}

		#region ICloneable Members
		/// <summary>
		/// Clones this collection and all its items.
		/// </summary>
		/// <returns></returns>
		public override object Clone()
		{
			GenericListCollectionBaseWithEvents<T> clone = (GenericListCollectionBaseWithEvents<T>) base.Clone();
			// The copy gets a fresh, empty handler set, so handlers subscribed to this collection
			// are not invoked by changes to the clone.
			clone.EventHandlerSet = new EventHandlerSet();
			// Items are appended in index order via Add, so the clone's insert hooks run but fire
			// into its empty handler set. Elements are added exactly as the indexer returns them.
			for (int i = 0; i < Count; i++) {
				clone.Add(this[i]);
			}
			return clone;
		}
		#endregion

		#region ISerializable Members
		public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			// Any attempt to serialize an instance through ISerializable ends in
			// NotSupportedException, despite the Serializable attribute.
			throw new NotSupportedException();
		}
		#endregion
	}
}
