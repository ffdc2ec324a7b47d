/*
 * Maps arbitrary keys to multicast delegates in a Hashtable, so a class only keeps handlers for
 * events that have any. AddHandler and RemoveHandler combine into, or remove from, the delegate
 * stored under a key, and Fire invokes it late-bound. Synchronized returns a wrapper whose members
 * each lock on the wrapper and forward to the given set.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;

namespace melretix.Events
{
	/// <summary>
	/// Provides access to event property handlers provided as a
	/// 'sparse' array
	/// </summary>
	public class EventHandlerSet : IDisposable
	{
		private Hashtable events = new Hashtable();
		public virtual Delegate this[object eventKey]
		{
			get
			{
				return (Delegate) events[eventKey];
			}
			set
			{
				events[eventKey] = value;
			}
		}

		public virtual void AddHandler(object eventKey, Delegate handler)
		{
			// Delegate.Combine with a null first argument returns the handler itself, so the first
			// add for a key needs no special case.
			events[eventKey] = System.Delegate.Combine((Delegate)events[eventKey], handler);
		}

		public virtual void RemoveHandler(object eventKey, Delegate handler)
		{
			// Removing the last handler stores null under the key, and Fire treats null as having
			// no handlers.
			events[eventKey] = Delegate.Remove((Delegate)events[eventKey], handler);
		}

		public virtual void Fire(object eventKey, object sender, EventArgs e)
		{
			Delegate handler = (Delegate) events[eventKey];
			if (handler != null)
			{
				// DynamicInvoke passes exactly (sender, e), so a handler with any other parameter
				// list fails at this call.
				handler.DynamicInvoke(new object[]{sender, e});
			}
		}

		public void Dispose()
		{
			events = null;
		}

		public static EventHandlerSet Synchronized(EventHandlerSet eventHandlerSet)
		{
			if (eventHandlerSet == null)
			{
				throw new ArgumentNullException("eventHandlerSet");
			}
			return new SynchronizedEventHandlerSet(eventHandlerSet);
		}

		private class SynchronizedEventHandlerSet: EventHandlerSet
		{
			private EventHandlerSet eventHandlerSet;

			public SynchronizedEventHandlerSet(EventHandlerSet eventHandlerSet)
			{
				this.eventHandlerSet=eventHandlerSet;
				// The wrapper's own table is dropped, and every member below forwards to the
				// wrapped set.
				this.Dispose();
			}

			public override Delegate this[object eventKey]
			{
				[MethodImpl(MethodImplOptions.Synchronized)]
				get
				{
					return this.eventHandlerSet[eventKey];
				}
				[MethodImpl(MethodImplOptions.Synchronized)]
				set
				{
					this.eventHandlerSet[eventKey]=value;
				}
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			public override void AddHandler(object eventKey, Delegate handler)
			{
				this.eventHandlerSet.AddHandler(eventKey, handler);
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			public override void RemoveHandler(object eventKey, Delegate handler)
			{
				this.eventHandlerSet.RemoveHandler(eventKey, handler);
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			public override void Fire(object eventKey, object sender, EventArgs e)
			{
				this.eventHandlerSet.Fire(eventKey, sender, e);
			}
		}
	}
}
