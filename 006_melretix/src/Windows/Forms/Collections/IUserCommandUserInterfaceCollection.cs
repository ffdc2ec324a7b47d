/*
 * A typed list of IUserCommandUserInterface items built on CollectionBase. Every member forwards
 * to the base List and casts results on the way out. A nested Enumerator gives foreach a typed
 * Current.
 */
using System;
using System.Collections;

namespace melretix.Windows.Forms.Collections 
{
	internal class IUserCommandUserInterfaceCollection : CollectionBase 
	{
		public IUserCommandUserInterfaceCollection() 
		{
		}
		
		public IUserCommandUserInterfaceCollection(IUserCommandUserInterface[] items) 
		{
			this.AddRange(items);
		}
		
		public IUserCommandUserInterfaceCollection(IUserCommandUserInterfaceCollection items) 
		{
			this.AddRange(items);
		}
		
		/// <summary>
		/// Items are added one at a time, in array order. A null array throws, and duplicates are
		/// kept.
		/// </summary>
		public virtual void AddRange(IUserCommandUserInterface[] items) 
		{
			foreach (IUserCommandUserInterface item in items) 
			{
				List.Add(item);
			}
		}
		
		public virtual void AddRange(IUserCommandUserInterfaceCollection items) 
		{
			foreach (IUserCommandUserInterface item in items) 
			{
				List.Add(item);
			}
		}
		
		public virtual void Add(IUserCommandUserInterface value) 
		{
			List.Add(value);
		}
		
		public virtual bool Contains(IUserCommandUserInterface value) 
		{
			return List.Contains(value);
		}
		
		public virtual int IndexOf(IUserCommandUserInterface value) 
		{
			return List.IndexOf(value);
		}
		
		public virtual void Insert(int index, IUserCommandUserInterface value) 
		{
			List.Insert(index, value);
		}
		
		/// <summary>
		/// Both accessors go through List, so an index outside the list throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public virtual IUserCommandUserInterface this[int index] 
		{
			get { return (IUserCommandUserInterface)List[index];  } 
			set { List[index] = value;  } 
		}
		
		/// <summary>
		/// CollectionBase throws ArgumentException when the value is not in the list; only the
		/// first match is removed.
		/// </summary>
		public virtual void Remove(IUserCommandUserInterface value) 
		{
			List.Remove(value);
		}
		
		public virtual IUserCommandUserInterfaceCollection.Enumerator GetEnumerator() 
		{
			return new IUserCommandUserInterfaceCollection.Enumerator(this);
		}
		
		public class Enumerator : IEnumerator 
		{
			private IEnumerator wrapped;
			
			public Enumerator(IUserCommandUserInterfaceCollection collection) 
			{
				// The cast reaches CollectionBase's own enumerator rather than this collection's
				// GetEnumerator, which would only build another wrapper. Changing the collection
				// during enumeration makes the wrapped enumerator throw.
				this.wrapped = ((CollectionBase)collection).GetEnumerator();
			}
			
			public IUserCommandUserInterface Current 
			{
				get { return (IUserCommandUserInterface)(this.wrapped.Current); } 
			}

			object IEnumerator.Current
			{
				get{ return (IUserCommandUserInterface)(this.wrapped.Current); }
			}

			public bool MoveNext() 
			{
				return this.wrapped.MoveNext();
			}
			
			public void Reset() 
			{
				this.wrapped.Reset();
			}
		}
	}
}
