using System;
using System.Diagnostics;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using melretix.Collections.Specialized;
using melretix.Serialization;

namespace talmeZa.Analysis.TimeSeries
{
	/// <summary>
	/// Base class for all time series.
	/// </summary>
	[CustomSerializable("{7E3A8592-9147-469b-BB44-BF03ED420874}")]
	public class TimeSeries : ICustomSerializable, ITimeSeries, ISeriesLimiter, ITimeSeriesModifier
	{
		#region Events section

		public event CollectionChangeEventHandler CollectionChanged;
		public event EventHandler LastValueUpdated;

		#endregion

		/// <summary>
		/// Times and numbers are parallel lists, so index i of one belongs with index i of the
		/// other.
		/// </summary>
		protected DateTimeCollection TimeSequence = new DateTimeCollection();
		protected DoubleCollection NumberSequence = new DoubleCollection();

		/// <summary>
		/// Constructor
		/// </summary>
		public TimeSeries() {}

		#region ITimeSeries Members

		/// <summary>
		/// Retrieves the values in accordance with their indexes
		/// </summary>
		///<returns>Correct value</returns>
		public virtual double this[int index]
		{
			get
			{
				if(index < Count && index >= 0)
				{
					return (NumberSequence[index]);
				}
				else
				{
					throw new ArgumentOutOfRangeException("index");
				}
			}
			set
			{
				if(index < Count && index >= 0)
				{
					NumberSequence[index] = value;
					// The cached extremums cover every value except the last. Changing the last
					// value needs no rescan because MaxY and MinY compare it live. Changing any
					// other value forces a full rescan.
					if(index != Count - 1)
					{
						RecalculateExtremums();
						Trace.WriteLine("Performance Hit! TimeSeries set_this[int index] modifying not last value -> recalculating extremums");
					}
					return;
				}
				throw new ArgumentOutOfRangeException("index");
			}
		}

		/// <summary>
		/// Retrieves the date and time in accordance with its index
		/// </summary>
		///<returns>Correct value</returns>
		public virtual System.DateTime GetValueTime(int index)
		{
			if(index >= 0 && index < TimeSequence.Count)
			{
				return TimeSequence[index];
			}
			throw new ArgumentOutOfRangeException("index", index, "No such index in the TimeSeries");
		}

		/// <summary>
		/// Raises the CollectionChanged event.
		/// </summary>
		/// <param name="sender">sender of the event</param>
		/// <param name="e">event args</param>
		protected virtual void OnCollectionChanged(object sender, CollectionChangeEventArgs e)
		{
			if(CollectionChanged != null)
				CollectionChanged(this, e);
		}

		/// <summary>
		/// Raises the LastValueUpdated event.
		/// </summary>
		/// <param name="sender">sender of the event</param>
		/// <param name="e">event args</param>
		protected virtual void OnLastValueUpdated(object sender, EventArgs e)
		{
			if(LastValueUpdated != null)
				LastValueUpdated(this, new EventArgs());
		}

		/// <summary>
		/// Clears the time series
		/// </summary>
		protected virtual void Clear()
		{
			TimeSequence.Clear();
			NumberSequence.Clear();
			// These are reset to the same sentinels the fields start with, so an emptied series
			// reports the same MaxY and MinY as a new one.
			_max_y_without_last = double.NegativeInfinity;
			_min_y_without_last = double.PositiveInfinity;
			_limiter = 0;
		}

		/// <summary>
		/// Adds the new value to the end of the time series
		/// </summary>
		/// <param name="time">time</param>
		/// <param name="number">value</param>
		public virtual void AddToEnd(DateTime time, double number)
		{
			// This must run before the add. It folds the current last value into the cache, so
			// afterwards the cache covers everything except the new last value.
			UpdateExtremums();
			TimeSequence.Add(time);
			NumberSequence.Add(number);
			OnCollectionChanged(this, new CollectionChangeEventArgs(CollectionChangeAction.Add, this[this.Count - 1]));
		}

		/// <summary>
		/// These cache the max and min of all values except the last visible one. The infinities
		/// mean no value has been folded in yet.
		/// </summary>
		double _max_y_without_last = double.NegativeInfinity;
		double _min_y_without_last = double.PositiveInfinity;
		protected void UpdateExtremums()
		{
			if(Count > 0)
			{
				if(NumberSequence[Count - 1] > _max_y_without_last)
				{
					_max_y_without_last = NumberSequence[Count - 1];
				}
				if(NumberSequence[Count - 1] < _min_y_without_last)
				{
					_min_y_without_last = NumberSequence[Count - 1];
				}
			}
		}

		/// <summary>
		/// Retrieves the current count of the time series
		/// </summary>
		/// <returns>Count</returns>
		public virtual int Count
		{
			// The shorter list is used so a pair that is only half added is never visible, and
			// then the limiter is subtracted. For example, 10 values with limiter 3 give a count
			// of 7.
			get
			{
				//NOTE: Set the limit here
				if(TimeSequence.Count > NumberSequence.Count)
				{
					return (NumberSequence.Count - _limiter);
				}
				return (TimeSequence.Count - _limiter);
			}
		}

		/// <summary>
		/// Retrieves a reference to itself
		/// </summary>
		/// <returns>Itself</returns>
		public virtual TimeSeries GetTimeSeries()
		{
			return (this);
		}

		#endregion

		#region CustomSerializable Members

		public TimeSeries(Serializer seralizer)
		{
			Serialize(seralizer);
		}

		public virtual void Serialize(Serializer serializer)
		{
			// Derived Classes Must Be Serialized By Themselves
			// After Calling This Base Method
		}

		#endregion

		#region ITimeSeriesModifier Members

		/// <summary>
		/// Return real count of elements in the series
		/// </summary>
		/// <returns>Count</returns>
		public virtual int RealCount
		{
			get
			{
				if(TimeSequence.Count > NumberSequence.Count)
				{
					return NumberSequence.Count;
				}
				return TimeSequence.Count;
			}
		}

		int _limiter = 0;
		int ISeriesLimiter.CurrentLimiter
		{
			get
			{
				return _limiter;
			}
			set
			{
				// The allowed range is 0 to RealCount inclusive. At RealCount every value is
				// hidden and Count becomes 0.
				if(value < 0 || value > this.RealCount)
				{
					throw new ArgumentOutOfRangeException("CurrentLimiter", value, "CurrentLimiter must be positive and less then values count + 1.");
				}
				_limiter = value;
			}
		}

		protected virtual int CurrentTimeSeriesLimiter
		{
			get
			{
				return _limiter;
			}
		}

		#endregion ITimeSeriesModifier Members

		#region ICollection Members

		public bool IsSynchronized
		{
			get
			{
				return false;
			}
		}

		public void CopyTo(Array array, int index)
		{
		}

		public object SyncRoot
		{
			get
			{
				return null;
			}
		}

		#endregion

		#region IEnumerable Members

		public IEnumerator GetEnumerator()
		{
			return null;
		}

		void ITimeSeriesModifier.Clear()
		{
			Clear();
		}

		#endregion IEnumerable Members

		private void RecalculateExtremums()
		{
			_max_y_without_last = double.NegativeInfinity;
			_min_y_without_last = double.PositiveInfinity;
			// The loop starts at Count - 2 to skip the last value, which matches what the cache is
			// meant to hold.
			for(int i = Count - 2; i >= 0; i--)
			{
				double val = this[i];
				if(val > _max_y_without_last)
				{
					_max_y_without_last = val;
				}
				if(val < _min_y_without_last)
				{
					_min_y_without_last = val;
				}
			}
		}

		#region ITimeSeriesModifier Members

		public virtual void GetGlobalExtremums(out double max, out double min)
		{
			max = MaxY;
			min = MinY;
		}

		public virtual double MaxY
		{
			get
			{
				// An empty series returns NegativeInfinity here, and MinY returns
				// PositiveInfinity.
				if(Count == 0)
				{
					return _max_y_without_last;
				}
				// This is written as a negation, so if the last value is NaN the test is true and
				// NaN is returned.
				if(!(_max_y_without_last >= NumberSequence[Count - 1]))
				{
					return NumberSequence[Count - 1];
				}
				return _max_y_without_last;
			}
		}

		public virtual double MinY
		{
			get
			{
				if(Count == 0)
				{
					return _min_y_without_last;
				}
				if(!(_min_y_without_last <= NumberSequence[Count - 1]))
				{
					return NumberSequence[Count - 1];
				}
				return _min_y_without_last;
			}
		}

		#endregion ITimeSeriesModifier
	}
}
