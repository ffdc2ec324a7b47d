/*
 * Stores one combined delegate per event key and raises it by key, growing the chain with
 * Delegate.Combine and shrinking it with Delegate.Remove. Synchronized returns a wrapper that
 * takes a private lock around the set it wraps. The wrapper's own dictionary is null, so each of
 * the four virtual members is overridden to forward to the wrapped set.
 */
using System;
using System.Collections.Generic;

namespace melretix
{
   public class EventHandlerSet
   {
      public virtual Delegate this[Object eventKey] 
      {
         get
         {
            // A missing key gives null instead of throwing, so callers can test for handlers
            // without checking the key first.
            if (!m_Handlers.ContainsKey(eventKey))
               return null;
            else
               return m_Handlers[eventKey];
         }
         set
         {
            m_Handlers[eventKey] = value;
         }
      }

      public virtual void AddHandler(Object eventKey, Delegate handler)
      {
         // Combining null with a handler yields that handler, so the first handler for a key
         // becomes the whole chain. When the last one is removed, Delegate.Remove returns null and
         // the key stays in the dictionary with a null value.
         m_Handlers[eventKey] = Delegate.Combine(m_Handlers.ContainsKey(eventKey)? m_Handlers[eventKey] : null, handler);
      }

      public virtual void RemoveHandler(Object eventKey, Delegate handler)
      {
         if (m_Handlers.ContainsKey(eventKey))
            m_Handlers[eventKey] = Delegate.Remove(m_Handlers[eventKey], handler);
      }

      public virtual void Fire(Object eventKey, Object sender, EventArgs args)
      {
         Delegate handler;
         m_Handlers.TryGetValue(eventKey, out handler);
         // DynamicInvoke passes sender and args as the two parameters, so each stored delegate
         // must accept exactly that signature. A missing key and a null chain both do nothing.
         if (handler != null)
            handler.DynamicInvoke(new object[] { sender, args });
      }

      internal IDictionary<Object, Delegate> m_Handlers = new Dictionary<Object, Delegate>();

      public static EventHandlerSet Synchronized(EventHandlerSet source)
      {
         if (source == null)
            throw new ArgumentNullException("source");
         // A set that is already wrapped is returned as is, so locks are never stacked.
         if (source is SynchronizedEventHandlerSet)
            return source;
         return new SynchronizedEventHandlerSet(source);
      }

      private class SynchronizedEventHandlerSet : EventHandlerSet
      {
         private EventHandlerSet m_Unsynchronized;
         private readonly Object m_Lock = new Object();

         internal SynchronizedEventHandlerSet(EventHandlerSet unsynchronized)
         {
            m_Unsynchronized = unsynchronized;
            m_Handlers = null;
         }

         public override Delegate this[Object eventKey]
         {
            get
            {
               Delegate result;
               lock (m_Lock)
               {
                  result = m_Unsynchronized[eventKey];
               }
               return result;
            }

            set
            {
               lock (m_Lock)
               {
                  m_Unsynchronized[eventKey] = value;
               }
            }
         }

         public override void AddHandler(Object eventKey, Delegate handler)
         {
            lock (m_Lock)
            {
               m_Unsynchronized.AddHandler(eventKey, handler);
            }
         }

         public override void RemoveHandler(Object eventKey, Delegate handler)
         {
            lock (m_Lock)
            {
               m_Unsynchronized.RemoveHandler(eventKey, handler);
            }
         }

         public override void Fire(Object eventKey, Object sender, EventArgs args)
         {
            Delegate[] invocationList = null;
            Delegate unsynchronized;
            // Only the copy of the invocation list is taken under the lock, and the handlers run
            // after it is released. A handler added or removed during the loop therefore takes
            // effect from the next Fire.
            lock (m_Lock)
            {
               unsynchronized = m_Unsynchronized[eventKey];
               if (unsynchronized != null)
                  invocationList = unsynchronized.GetInvocationList();
            }
            if (invocationList == null || invocationList.Length == 0)
               return;
            // One argument array is built once and reused for every handler.
            Object[] args_cached = new Object[] { sender, args };
            foreach (Delegate handler in invocationList)
               handler.DynamicInvoke(args_cached);
         }
      }	
   }
}
