/*
 * Keeps an ordered list of Workspace objects on top of CollectionBase: every typed member casts to
 * or from the inherited List, and the nested Enumerator wraps the base enumerator so that foreach
 * over the collection yields Workspace values without a cast at the call site.
 */
using System;
using System.Collections;

namespace melretix.Application.Framework.Collections
{
	/// <summary>
	/// Summary description for WorkspaceCollection.
	/// </summary>
	public class WorkspaceCollection : CollectionBase
	{
		#region Constructors

		public WorkspaceCollection() {}
		public WorkspaceCollection(Workspace[] items) {AddRange(items);}
		public WorkspaceCollection(WorkspaceCollection items) {AddRange(items);}
		#endregion Constructors

		#region ImplementationMethods
		/// <summary>
		/// Items are appended in array order; a null array makes the foreach throw before anything
		/// is added.
		/// </summary>
		public virtual void AddRange(Workspace[] items) 
		{
			foreach (Workspace item in items) List.Add(item);
		}

		/// <summary>
		/// Passing this collection to itself adds to List while that same list is being enumerated,
		/// which the ArrayList enumerator behind CollectionBase rejects with an exception.
		/// </summary>
		public virtual void AddRange(WorkspaceCollection items) 
		{
			foreach (Workspace item in items) List.Add(item);
		}
		
		public virtual void Add(Workspace value) 
		{
			List.Add(value);
		}

		public virtual bool Contains(Workspace value) 
		{
			return List.Contains(value);
		}

		public virtual int IndexOf(Workspace value) 
		{
			return List.IndexOf(value);
		}

		public virtual void Insert(int index, Workspace value) 
		{
			List.Insert(index, value);
		}

		public virtual Workspace this[int index] 
		{
			// The cast throws if a non-Workspace object was stored through CollectionBase's
			// untyped IList interface.
			get { return (Workspace) List[index]; }
			set { List[index] = value; }
		}

		public virtual void Remove(Workspace value) 
		{
			List.Remove(value);
		}

		/// <summary>
		/// Returning the nested Enumerator rather than IEnumerator lets foreach bind to its typed
		/// Current.
		/// </summary>
		public virtual Enumerator GetEnumerator() 
		{
			return new Enumerator(this);
		}
		#endregion ImplementationMethods

		#region Enumerator
		public class Enumerator : IEnumerator
		{
			#region Data
			IEnumerator  wrapped;
			#endregion Data

			public Enumerator(WorkspaceCollection collection) 
			{
				// The cast to CollectionBase reaches the base GetEnumerator; calling this class's
				// own GetEnumerator here would build another Enumerator and recurse.
				this.wrapped = ((CollectionBase) collection).GetEnumerator();
			}

			public Workspace Current
			{
				get { return (Workspace) (wrapped.Current); }
			}

			object IEnumerator.Current
			{
				get { return (Workspace) (wrapped.Current); }
			}

			public bool MoveNext() 
			{
				return wrapped.MoveNext();
			}

			public void Reset() 
			{
				wrapped.Reset();
			}
		}
		#endregion Enumerator
	}
}
