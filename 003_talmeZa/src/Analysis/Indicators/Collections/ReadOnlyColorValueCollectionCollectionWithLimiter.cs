/*
 * Wraps another collection of color-value collections as a read-only view that hides the items at
 * its highest `_limiter` indexes. Count and the indexer both use the reduced size, while
 * RealCount, the global extremes, MaxY and MinY still read the whole underlying collection, hidden
 * items included. Add and Clear always throw.
 */
using System;

using melretix.Drawing.Charts.Components.Collections;
using melretix.Serialization;

namespace talmeZa.Analysis.Indicators.Collections
{
	/// <summary>
	/// A read-only collection of ColorValueCollections that is derived from ColorValueCollectionCollection.
	/// </summary>
	public class ReadOnlyColorValueCollectionCollectionWithLimiter : ColorValueCollectionCollection, ISeriesLimiter
	{
		// Attributes
		int _limiter;
		/// <summary>
		/// The wrapped collection, kept by reference. Every read passes straight through to it.
		/// </summary>
		ColorValueCollectionCollection _underlying_collection;

		#region Accessors

		public override ColorValueCollection this[int index]
		{
			get
			{
				// Bounds are checked against the limited Count, not the underlying one. With 10
				// underlying items and a limiter of 3, only indexes 0 to 6 are reachable.
				if (index < this.Count && index >= 0)
					return _underlying_collection[index];
				else
					throw new ArgumentOutOfRangeException("index");
			}
		}
		#endregion

		// Constructors
		public ReadOnlyColorValueCollectionCollectionWithLimiter(ColorValueCollectionCollection underlyingCollection)
		{
			// This constructor leaves `_limiter` at 0, so Count equals the underlying count until
			// a limiter is set.
			_underlying_collection = underlyingCollection;
		}

		public ReadOnlyColorValueCollectionCollectionWithLimiter(ColorValueCollectionCollection underlyingCollection, int currentValueLimiter) : this(underlyingCollection)
		{
			_limiter = currentValueLimiter;
		}

		public override void Clear()
		{
			throw new NotSupportedException("Can't clear read-only collection");
		}

		public override void Add(ColorValueCollection value)
		{
			throw new NotSupportedException("Can't add value to read-only collection");
		}

		public virtual int RealCount
		{
			get
			{
				return _underlying_collection.Count;
			}
		}

		public override int Count
		{
			get
			{
				// The result is clamped at zero, so a limiter of 5 over 3 items gives 0 rather
				// than -2.
				int count = _underlying_collection.Count - _limiter;
				return count > 0 ? count : 0;
			}
		}

		public virtual int CurrentValueLimiter
		{
			get
			{
				return (this as ISeriesLimiter).CurrentLimiter;
			}
			set
			{
				// This check applies only to this property. The ISeriesLimiter setter it forwards
				// to stores any value as given.
				if (value >= 0)
					(this as ISeriesLimiter).CurrentLimiter = value;
				else
					throw new ArgumentOutOfRangeException("CurrentValueLimiter", value, "CurrentValueLimiter must be >= 0");
			}
		}

		#region ISeriesLimiter implementation
		int ISeriesLimiter.CurrentLimiter
		{
			get
			{
				return _limiter;
			}
			set
			{
				_limiter = value;
			}
		}
		#endregion

		/// <summary>
		/// Provides access to underlying collection.
		/// </summary>
		/// <remarks>protected, since Count is different in this and underlying collection</remarks>
		protected ColorValueCollectionCollection UnderlyingCollection
		{
			get
			{
				return _underlying_collection;
			}
		}

		/// <summary>
		/// The extremes cover every underlying item, including those hidden by the limiter.
		/// </summary>
		public override void GetGlobalExtremums(out Double max, out Double min)
		{
			_underlying_collection.GetGlobalExtremums(out max, out min);
		}

		public override double MaxY
		{
			get
			{
				return _underlying_collection.MaxY;
			}
		}

		public override double MinY
		{
			get
			{
				return _underlying_collection.MinY;
			}
		}
	}
}
