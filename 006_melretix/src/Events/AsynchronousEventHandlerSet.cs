using System;
using System.Collections;
using System.Runtime.CompilerServices;

namespace melretix.Events
{
    /// <summary>
    /// Keeps each handler twice per key: in a list for asynchronous firing and in a combined
    /// delegate for synchronous firing.
    /// </summary>
    public class AsynchronousEventHandlerSet : IDisposable
    {
        #region overridables
        /// <summary>
        /// Adding the same handler twice stores it twice, so it fires twice. The asynchronous path
        /// casts entries to EventHandler, so other delegate types fail there with
        /// InvalidCastException.
        /// </summary>
        public virtual void AddHandler(object eventKey, Delegate handler)
        {

            // first do the asynchronous
            ArrayList eventsForKey;
            object obj = events[eventKey];
            if(obj != null)
            {
                eventsForKey = (ArrayList)obj;
            }
            else
            {
                eventsForKey = new ArrayList();
            }

            eventsForKey.Add(handler);
            events[eventKey] = eventsForKey;

            // and the synchronous
            synchronous_events[eventKey] = Delegate.Combine((Delegate)synchronous_events[eventKey], handler);

        }
        public virtual void RemoveHandler(object eventKey, Delegate handler)
        {

            // remove the asynchronous
            object obj = events[eventKey];
            if(obj != null)
            {

                ArrayList eventsForKey = (ArrayList)obj;

                for(int i=0; i<eventsForKey.Count; i++)
                {

                    // remember you can only compare delegates for equality, not equivalence
                    // unlike some other objects.  This removes the asynchronous delegates
                    // that have the same method and target.  It does not cause an error
                    // if there are not any.
                    EventHandler e=(EventHandler)eventsForKey[i];
                    // Matching on method and target also catches an equal handler passed as a
                    // different delegate instance.
                    if(e.Method == handler.Method && e.Target == handler.Target)
                        eventsForKey.RemoveAt(i);

                }

                // all the work for ArrayList has already been done.
            }

            // then the synchronous
            synchronous_events[eventKey] = Delegate.Remove((Delegate)synchronous_events[eventKey], handler);

        }
        public virtual void FireSynchronous(object eventKey, object sender, EventArgs e)
        {
            Delegate del = (Delegate)synchronous_events[eventKey];
            // DynamicInvoke runs the combined handlers in the order added, on the calling thread;
            // an exception arrives wrapped in TargetInvocationException and stops the rest.
            if(del != null)
                del.DynamicInvoke(new object[] { sender, e });
        }
        public virtual void FireAsynchronous(object eventKey, object sender, EventArgs e, AsyncCallback callback, object obj)
        {
            // After Dispose the table is null, so firing does nothing.
            if(events == null) return;

            object eventsForKeyObj = events[eventKey];
            if(eventsForKeyObj != null)
            {
                //there are some events for this key
                ArrayList eventsForKey = (ArrayList)eventsForKeyObj;
                // Each handler starts separately on the thread pool, so no order is kept and the
                // callback runs once per handler.
                for(int i=0;i<eventsForKey.Count; i++)
                {
                    ((EventHandler)eventsForKey[i]).BeginInvoke(sender, e, callback, obj);
                }
            }
        }
        /// <summary>
        ///  Returns a synchronized (thread-safe) wrapper for the event handler set
        /// </summary>
        public static AsynchronousEventHandlerSet Synchronized(AsynchronousEventHandlerSet eventHandlerSet)
        {
            if(eventHandlerSet==null)
                throw new ArgumentNullException("eventHandlerSet");
            // Calls are routed to the given set under a lock on the wrapper; using the given set
            // directly bypasses that lock.
            return new SynchronizedAsynchronousEventHandlerSet(eventHandlerSet);
        }
        #endregion

        #region IDisposable Implementation
        public void Dispose()
        {
            // Fields
            events = null;
            synchronous_events = null;

        }
        #endregion

        #region Fields

        private Hashtable events = new Hashtable();
        private Hashtable synchronous_events = new Hashtable();

        #endregion

        #region SynchronizedAsynchronousEventHandlerSet

        /// <summary>
        /// This is a thread-safe wrapper for the events that the class can support.  It 
        /// is a wrapper that just syncronizes all calls to it.  
        /// </summary>
        private class SynchronizedAsynchronousEventHandlerSet : AsynchronousEventHandlerSet
        {
            public SynchronizedAsynchronousEventHandlerSet(AsynchronousEventHandlerSet eventHandlerSet)
            {
                this.eventHandlerSet = eventHandlerSet;
                // Drops the wrapper's own tables, since all handlers live in the wrapped set.
                Dispose();
            }

            /// <summary>
            /// Locks on this wrapper instance for the whole call, including synchronous handlers.
            /// </summary>
            [MethodImpl(MethodImplOptions.Synchronized)]
            public override void AddHandler(object eventKey, Delegate handler)
            {
                eventHandlerSet.AddHandler(eventKey, handler);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            public override void RemoveHandler(object eventKey, Delegate handler)
            {
                eventHandlerSet.RemoveHandler(eventKey, handler);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            public override void FireSynchronous(object eventKey, object sender, EventArgs e)
            {
                eventHandlerSet.FireSynchronous(eventKey, sender, e);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            public override void FireAsynchronous(object eventKey, object sender, EventArgs e, AsyncCallback callback, object obj)
            {
                eventHandlerSet.FireAsynchronous(eventKey, sender, e, callback, obj);
            }

            private AsynchronousEventHandlerSet eventHandlerSet;

        }

        #endregion
    }
}
