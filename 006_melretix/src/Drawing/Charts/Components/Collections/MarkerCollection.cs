/*
 * Holds two typed collections over CollectionBase. MarkerCollection adds only typed add, lookup
 * and indexer members and enumerates through CollectionBase's own enumerator. ColorValueCollection
 * holds one series of ColorValue entries plus an X value, pads itself with default entries when
 * indexed past its end, and can report the smallest and largest Value it holds.
 */
using System;
using System.Collections;

namespace melretix.Drawing.Charts.Components.Collections
{
	public class MarkerCollection : 	System.Collections.CollectionBase
	{
		public MarkerCollection(){}

		public MarkerCollection(Marker[] items)
		{
			this.AddRange(items);
		}

		public MarkerCollection(MarkerCollection items)
		{
			this.AddRange(items);
		}

		public virtual void AddRange(Marker[] items)
		{
			foreach (Marker item in items)
			{
				this.List.Add(item);
			}
		}

		public virtual void AddRange(MarkerCollection items)
		{
			// MarkerCollection has no typed enumerator, so this foreach casts each object from
			// CollectionBase's enumerator to Marker.
			foreach (Marker item in items)
			{
				this.List.Add(item);
			}
		}

		public virtual void Add(Marker value)
		{
			this.List.Add(value);
		}

		public virtual bool Contains(Marker value)
		{
			return this.List.Contains(value);
		}

		public virtual int IndexOf(Marker value) 
		{
			return this.List.IndexOf(value);
		}

		public virtual Marker this[int index]
		{
			get
			{
				return (Marker) this.List[index];
			}
			set
			{
				this.List[index] = value;
			}
		}
	}

	public class ColorValueCollection : System.Collections.CollectionBase
	{
		/// <summary>
		/// X coordinate for the whole series. It is only stored here and is not read by any other
		/// member of this class.
		/// </summary>
		private double _x;

		public ColorValueCollection(){}

		public ColorValueCollection(ColorValue[] items)
		{
			this.AddRange(items);
		}

		public ColorValueCollection(ColorValueCollection items)
		{
			this.AddRange(items);
		}

		public virtual void AddRange(ColorValue[] items)
		{
			foreach (ColorValue item in items)
			{
				this.List.Add(item);
			}
		}

		public virtual void AddRange(ColorValueCollection items)
		{
			foreach (ColorValue item in items)
			{
				this.List.Add(item);
			}
		}

		public virtual void Add(ColorValue value)
		{
			this.List.Add(value);
		}

		public virtual bool Contains(ColorValue value)
		{
			return this.List.Contains(value);
		}

		public virtual int IndexOf(ColorValue value) 
		{
			return this.List.IndexOf(value);
		}

		public virtual void Insert(int index, ColorValue value)
		{
			this.List.Insert(index, value);
		}

		public virtual ColorValue this[int index]
		{
			get
			{
				// Reading past the end pads the collection with new ColorValue entries. On an
				// empty collection, this[3] adds four entries and returns the last one.
				while (index >= this.Count)
				{
					this.Add( new ColorValue());
				}
				return (ColorValue) this.List[index];
			}
			set
			{
				// Writing also pads first. Setting this[5] on a two-entry collection adds four
				// defaults, then overwrites the last of them.
				while (index >= this.Count)
				{
					this.Add( new ColorValue());
				}
				this.List[index] = value;
			}
		}

		public virtual void Remove(ColorValue value)
		{
			this.List.Remove(value);
		}

		public virtual Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}

		public void GetExtremums(out double maxY, out double minY)
		{
			// Starting at the opposite infinities means the first value replaces both. An empty
			// collection returns maxY = -infinity and minY = +infinity. Indexing stays below
			// Count, so no padding happens here.
			maxY = double.NegativeInfinity;
			minY = double.PositiveInfinity;

			double dataPoint;
			for (int i = 0; i < this.Count; i++)
			{
				dataPoint = this[i].Value;
				if (dataPoint > maxY) maxY = dataPoint;
				if (dataPoint < minY) minY = dataPoint;
			}
		}

		public virtual double X
		{
			get
			{
				return _x;
			}
			set
			{
				_x = value;
			}
		}

		public class Enumerator : System.Collections.IEnumerator
		{
			private IEnumerator wrapped;

			public Enumerator(ColorValueCollection collection)
			{
				this.wrapped = ((System.Collections.CollectionBase)collection).GetEnumerator();
			}

			public ColorValue Current
			{
				get
				{
					return (ColorValue) (this.wrapped.Current);
				}
			}

			object IEnumerator.Current
			{
				get
				{
					return (ColorValue) (this.wrapped.Current);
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
