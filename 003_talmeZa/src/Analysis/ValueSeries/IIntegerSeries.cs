using System;
using talmeZa.Analysis.Internal;
using talmeZa.Data;
using melretix.Collections.Generic;

namespace talmeZa.Analysis.ValueSeries
{
	/// <summary>
	/// A series indexed backwards from the newest value: index 0 is the latest value visible under
	/// the current Limiter.
	/// </summary>
	public abstract class ValueSeries<T> : GenericProtectedListCollectionBase<T>, ISeriesLimiter
	{
		int _real_bar;

		/// <summary>
		/// Hides the newest Limiter values; with 10 values and Limiter 2, index 0 reads stored
		/// position 7.
		/// </summary>
		internal int Limiter;

        protected abstract void AddNewValue();

		protected ValueSeries()
		{
		}

		/// <summary>
		/// keepValueIntrabar tells whether a value set during a bar is kept through the bar's
		/// later ticks.
		/// </summary>
		protected ValueSeries(bool keepValueIntrabar)
		{
			KeepValueIntrabar = keepValueIntrabar;
		}

		/// <summary>
		/// The series starts from defaultValue instead of the type's own first value.
		/// </summary>
		protected ValueSeries(bool keepValueIntrabar, T defaultValue) : this(keepValueIntrabar)
		{
			_has_default_value = true;
			_default_value = defaultValue;
		}

		internal readonly bool KeepValueIntrabar;
		bool _has_default_value;
		T _default_value;

		protected ValueSeries(T[] items)
		{
			AddRange(items);
		}

		protected ValueSeries(ValueSeries<T> items)
		{
			AddRange(items);	
		}

		protected virtual void AddRange(T[] items)
		{
			foreach (T obj in items)
			{
				List.Add(obj);
			}
		}

		protected virtual void AddRange(ValueSeries<T> items)
		{
			foreach (T obj in items)
			{
				List.Add(obj);
			}
		}

		protected virtual void Add(T value)
		{
			List.Add(value);
		}

		public virtual T this[int index]
		{
			get
			{
                // Example: RealCount 10, Limiter 2, index 0 gives 10 - 2 - 1 = 7.
                int currentIndex = RealCount - (index + Limiter) - 1;

                if (currentIndex < 0) throw new NotEnoughDataException(index, "Wrong index in ValueSeries. Index must be < Count");

                return List[currentIndex];
			}
			set
			{
                // Only the current value can be written; history is read-only through the indexer.
                if (index != 0) throw new ArgumentOutOfRangeException("index", index, "Can't modify historical values in ValueSeries. Index must be 0");

                List[List.Count - Limiter - 1] = value;
			}
		}


        /// <summary>
        /// The current value, the one at index 0.
        /// </summary>
        public T Value
        {
            get { return this[0]; }
        }

        /// <summary>
        /// Adds one value per bar step until the series reaches realBar, so calling again with the
        /// same bar adds nothing.
        /// </summary>
        public virtual void SetRealBar(int realBar)
        {
            // prevents duplicate copies of data (this caused major problems)
            while (_real_bar < realBar)
            {
                if (_has_default_value && List.Count == 0)
                    Add(_default_value);
                else
                    AddNewValue();
                _real_bar++;
            }
        }

		protected void SetRealBarValue(int realBar)
		{
			_real_bar = realBar;
		}

		public override int Count
		{
			get { return base.Count - Limiter; }
		}

		public virtual int RealCount
		{
			get { return base.Count; }
		}

		int ISeriesLimiter.CurrentLimiter
		{
			get { return Limiter; }
			set 
			{
				// A limiter equal to RealCount is allowed and leaves Count at zero.
				if ((value < 0) || (value > RealCount))
				{
					throw new ArgumentOutOfRangeException("CurrentLimiter", value, "CurrentLimiter must be positive and less then values count + 1.");
				}
				
				Limiter = value; 
			}
		}

		protected int CurrentValueLimiter
		{
			get { return Limiter; }
		}
	}



	/// <filterpriority>2</filterpriority>
	public class IntegerSeries : ValueSeries<int>, IIntegerSeriesModifyValue
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="IntegerSeries"/> class.
		/// </summary>
		public IntegerSeries()
		{
		}

		public IntegerSeries(bool keepValueIntrabar) : base(keepValueIntrabar)
		{
		}

		/// <summary>
		/// Lets a plain int appear where a series is expected, as a constant series.
		/// </summary>
		public static implicit operator IntegerSeries(int value)
		{
			return new ConstIntegerSeries(value);
		}

        /// <summary>
        /// A new bar carries the previous value forward, or starts at 0 when the series is empty.
        /// </summary>
        protected override void AddNewValue()
        {
            int count = this.List.Count;
            if (count == 0)
                this.Add(0);
            else
                this.List.Add(this.List[count - 1]);
        }

        /// <summary>
        /// These accessors use raw storage positions, oldest first, ignoring the Limiter.
        /// </summary>
        void IIntegerSeriesModifyValue.SetValue(int index, int value)
		{
			this.List[index] = value;
		}

		int IIntegerSeriesModifyValue.GetValue(int index)
		{
			return List[index];
		}

		void IIntegerSeriesModifyValue.AddValue(int value)
		{
			base.Add(value);
		}
		
	}
}
