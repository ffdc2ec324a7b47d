/*
 * Typed list of CommandBarMenu items over CollectionBase, visible only inside its assembly.
 * Members cast to and from CommandBarMenu and forward to the base's List. The nested Enumerator
 * wraps CollectionBase's enumerator so foreach yields typed items. Range adds keep duplicates and
 * preserve the source order.
 */
using System;
using System.Collections;
using melretix.Windows.Forms.CommandBar;

namespace melretix.Windows.Forms.Collections
{
	class CommandBarMenuCollection : CollectionBase
	{
		public CommandBarMenuCollection()
		{
		}

		public CommandBarMenuCollection(CommandBarMenu[] items)
		{
			this.AddRange(items);
		}

		public CommandBarMenuCollection(CommandBarMenuCollection items)
		{
			this.AddRange(items);
		}

		public virtual void AddRange(CommandBarMenu[] items)
		{
			foreach (CommandBarMenu item in items)
			{
				this.List.Add(item);
			}
		}

		public virtual void AddRange(CommandBarMenuCollection items)
		{
			foreach (CommandBarMenu item in items)
			{
				this.List.Add(item);
			}
		}

		public virtual void Add(CommandBarMenu value)
		{
			this.List.Add(value);
		}

		public virtual bool Contains(CommandBarMenu value)
		{
			return this.List.Contains(value);
		}

		public virtual int IndexOf(CommandBarMenu value) 
		{
			return this.List.IndexOf(value);
		}

		public virtual void Insert(int index, CommandBarMenu value)
		{
			this.List.Insert(index, value);
		}

		public virtual CommandBarMenu this[int index]
		{
			get
			{
				return (CommandBarMenu) this.List[index];
			}
			set
			{
				this.List[index] = value;
			}
		}

		public virtual void Remove(CommandBarMenu value)
		{
			this.List.Remove(value);
		}

		/// <summary>
		/// Hides the base GetEnumerator, so foreach over this type, including
		/// AddRange(CommandBarMenuCollection), uses the typed Enumerator.
		/// </summary>
		public virtual Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}

		public class Enumerator : System.Collections.IEnumerator
		{
			private IEnumerator wrapped;

			public Enumerator(CommandBarMenuCollection collection)
			{
				// The cast selects CollectionBase's enumerator. Calling GetEnumerator on the typed
				// reference would build another Enumerator and recurse without end.
				this.wrapped = ((CollectionBase)collection).GetEnumerator();
			}

			public CommandBarMenu Current
			{
				get
				{
					return (CommandBarMenu) (this.wrapped.Current);
				}
			}

			object IEnumerator.Current
			{
				get
				{
					return (CommandBarMenu) (this.wrapped.Current);
				}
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
