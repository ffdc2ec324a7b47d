/*
 * Presents a TimeSeries to chart code as a read-only DataPointCollection built on demand. Each
 * indexed read makes a new DataPoint from the series' time and value at that index. Count, global
 * extremes and the Y bounds are forwarded to the series. Every method that would add, search, copy
 * or enumerate throws NotSupportedException instead.
 */
using System;
using melretix.Drawing.Charts;
using melretix.Drawing.Charts.Components.Collections;

namespace talmeZa.Analysis.TimeSeries.Collections
{
	internal class DataPointCollectionAdapterClass : DataPointCollection
	{
		protected TimeSeries TimeSeries;

		public DataPointCollectionAdapterClass(TimeSeries timeSeries)
		{
			this.TimeSeries = timeSeries;
		}

		public override DataPoint this[int index]
		{
			get
			{
				if(index < this.Count)
				{
					// Count is read live from the series, so values added to the series after this
					// adapter was made can be read without rebuilding it.
					return new DataPoint(this.TimeSeries.GetValueTime(index), this.TimeSeries[index]);
				}
				throw new ArgumentOutOfRangeException("index", index, "No such index in TimeSeries");
			}
		}
		public override int Count
		{
			get { return this.TimeSeries.Count; }
		}

		public override void Add(DataPoint value)
		{
			throw new NotSupportedException("You can't call this method on TimeSeries");
		}
		public override void AddRange(DataPoint[] value)
		{
			throw new NotSupportedException("You can't call this method on TimeSeries");
		}
		public override void AddRange(DataPointCollection value)
		{
			throw new NotSupportedException("You can't call this method on TimeSeries");
		}
		public override bool Contains(DataPoint value)
		{
			throw new NotSupportedException("You can't call this method on TimeSeries");
		}
		public override void CopyTo(DataPoint[] array, int index)
		{
			throw new NotSupportedException("You can't call this method on TimeSeries");
		}
		public override int IndexOf(DataPoint value)
		{
			throw new NotSupportedException("You can't call this method on TimeSeries");
		}
		/// <summary>
		/// Enumeration throws too, so foreach over this collection fails; callers must loop by
		/// index up to Count.
		/// </summary>
		public override DataPointEnumerator GetEnumerator()
		{
			throw new NotSupportedException("You can't call this method on TimeSeries");
		}
		public override void GetGlobalExtremums(out double max, out double min)
		{
			this.TimeSeries.GetGlobalExtremums(out max, out min);
		}
		public override double MaxY
		{
			get { return this.TimeSeries.MaxY; }
		}
		public override double MinY
		{
			get { return this.TimeSeries.MinY; }
		}
	}
}
