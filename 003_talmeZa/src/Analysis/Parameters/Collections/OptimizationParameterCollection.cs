/*
 * Wraps CollectionBase as a typed list of OptimizationParameter, with each member casting to and
 * from the untyped inner List. The + operator copies both operands into a new collection and
 * leaves the operands unchanged. An item held by both operands appears twice in the result. The
 * nested Enumerator wraps the base enumerator, so foreach over this collection yields
 * OptimizationParameter values without a cast at each call site.
 */
#region

using System.Collections;
using melretix.Collections.Generic;

#endregion

namespace talmeZa.Analysis.Parameters.Collections
{
	public class OptimizationParameterCollection : CollectionBase
	{
		#region Constructors

		public OptimizationParameterCollection()
		{
		}

		public OptimizationParameterCollection(OptimizationParameter[] items)
		{
			AddRange(items);
		}

		public OptimizationParameterCollection(OptimizationParameterCollection items)
		{
			AddRange(items);
		}

		#endregion

		public virtual void AddRange(OptimizationParameter[] items)
		{
			// A null array makes foreach throw before anything is added.
			foreach (var item in items)
				List.Add(item);
		}

		public virtual void AddRange(OptimizationParameterCollection items)
		{
			// This foreach uses the typed GetEnumerator declared below.
			foreach (OptimizationParameter item in items)
				List.Add(item);
		}

		public virtual void Add(OptimizationParameter value)
		{
			List.Add(value);
		}

		public virtual bool Contains(OptimizationParameter value)
		{
			return List.Contains(value);
		}

		public virtual int IndexOf(OptimizationParameter value)
		{
			return List.IndexOf(value);
		}

		public virtual void Insert(int index, OptimizationParameter value)
		{
			List.Insert(index, value);
		}

		public virtual OptimizationParameter this[int index]
		{
			// A stored item that is not an OptimizationParameter would throw InvalidCastException
			// here.
			get { return ((OptimizationParameter)List[index]); }
			set { List[index] = value; }
		}

		public virtual void Remove(OptimizationParameter value)
		{
			List.Remove(value);
		}

		public virtual Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}

		public static OptimizationParameterCollection operator +
			(OptimizationParameterCollection c1, OptimizationParameterCollection c2)
		{
			var result = new OptimizationParameterCollection();
			// c1 is copied first, so its items keep their order ahead of c2's items in the result.
			result.AddRange(c1);
			result.AddRange(c2);
			return result;
		}

		#region Nested type: Enumerator

		public class Enumerator : IEnumerator
		{
			private readonly IEnumerator wrapped;

			public Enumerator(OptimizationParameterCollection collection)
			{
				// The cast selects CollectionBase's own GetEnumerator. Calling this class's
				// GetEnumerator here would build another Enumerator, recursing without end.
				wrapped = ((CollectionBase)collection).GetEnumerator();
			}

			public OptimizationParameter Current
			{
				get { return (OptimizationParameter)wrapped.Current; }
			}

			object IEnumerator.Current
			{
				get { return (OptimizationParameter)wrapped.Current; }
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

		#endregion
	}
}
