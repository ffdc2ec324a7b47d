using System;
using System.Collections;

namespace melretix.Application.Framework.Projects
{
	[Serializable()]
	public class ProjectItemCollection :
        melretix.Collections.Generic.GenericListCollectionBaseWithEvents<ProjectItem>
	{

		/// <summary>
		/// Default Constructor
		/// </summary>
		public ProjectItemCollection() : base()
		{
		}

		/// <summary>
		/// Constructor taking another collection
		/// </summary>
		/// <param name="value"></param>
		public ProjectItemCollection(ProjectItemCollection value) : this()
		{
			// Copies items one by one through Add, so per-item overrides and events apply.
			AddRange(value);
		}

		/// <summary>
		/// Constructor taking an array
		/// </summary>
		/// <param name="value"></param>
		public ProjectItemCollection(ProjectItem[] value) : this()
		{
			AddRange(value);
		}

		/// <summary>
		/// Strongly-typed Index property
		/// </summary>
		public override ProjectItem this[int index]
		{
			get
			{
				return (ProjectItem)base[index];
			}
			set
			{
				base[index] = value;
			}
		}
		/// <summary>
		/// Overloaded Add method
		/// </summary>
		public override void Add(ProjectItem value)
		{
			base.Add(value);
		}

		public void AddRange(ProjectItem[] value)
		{
			for (int i=0; i<value.Length; i++)
				Add(value[i]);
		}

		public void AddRange(ProjectItemCollection value)
		{
			for (int i=0; i<value.Count; i++)
				Add(value[i]);
		}

		/// <summary>
		/// Typed Contains method
		/// </summary>
		public override bool Contains(ProjectItem value)
		{
			return base.Contains(value);
		}

		/// <summary>
		/// Typed CopyTo method
		/// </summary>
		public override void CopyTo(ProjectItem[] array, int index)
		{
			base.CopyTo(array, index);
		}

		/// <summary>
		/// Typed IndexOf method
		/// </summary>
		public override int IndexOf(ProjectItem value)
		{
			return base.IndexOf(value);
		}

		/// <summary>
		/// Overloaded Insert method
		/// </summary>
		public override void Insert(int index, ProjectItem value)
		{
			base.Insert(index, value);
			// Fires a change event after the base Insert; Add and Remove here only defer to the
			// base class.
			FireCollectionChanged();
		}

		/// <summary>
		/// Hides the base enumerator so foreach gets ProjectItem typed items.
		/// </summary>
		public new ProjectItemEnumerator GetEnumerator()
		{
			return new ProjectItemEnumerator(this);
		}

		/// <summary>
		/// Typed Remove method
		/// </summary>
		public override bool Remove(ProjectItem value)
		{
			return base.Remove(value);
		}

		public class ProjectItemEnumerator : IEnumerator
		{
			private IEnumerator baseEnumerator;
			private IEnumerable temp;

			public ProjectItemEnumerator(ProjectItemCollection mappings)
			{
				// The cast to IEnumerable reaches the base enumerator and avoids calling this
				// typed GetEnumerator again.
				this.temp = (IEnumerable) mappings;
				this.baseEnumerator = temp.GetEnumerator();
			}

			public ProjectItem Current
			{
				get 
				{ 
					return (ProjectItem) baseEnumerator.Current; 
				}
			}

			object IEnumerator.Current
			{
				get 
				{ 
					return baseEnumerator.Current; 
				}
			}

			public bool MoveNext()
			{

				return baseEnumerator.MoveNext();
			}

			bool IEnumerator.MoveNext()
			{
				return baseEnumerator.MoveNext();
			}

			public void Reset()
			{
				baseEnumerator.Reset();
			}

			void IEnumerator.Reset()
			{
				baseEnumerator.Reset();
			}
		}
	
	}		
}
