#region Imports

using System;

#endregion

namespace talmeZa.Analysis.TimeSeries
{
	/// <summary>
	/// Read-only view over another series that hides the last CurrentValueLimiter values from Count
	/// and GetValueTime, while extremums and RealCount still see the whole underlying series.
	/// </summary>
	public class ReadOnlyTimeSeriesWithLimiter : TimeSeries
	{
		#region Private data

		private TimeSeries _underlying_time_series;

		#endregion

		#region Constructors

		/// <summary>
		/// Creates readonly collection of values
		/// </summary>
		/// <param name="underlyingTimeSeries">Underlying time series</param>
		public ReadOnlyTimeSeriesWithLimiter(TimeSeries underlyingTimeSeries)
		{
			_underlying_time_series = underlyingTimeSeries;

			// Both sequences are nulled so this view keeps no values of its own and every read
			// goes to the underlying series.
			this.TimeSequence = null;
			this.NumberSequence = null;
		}

		/// <summary>
		/// Crates readonly collection of values with specified current value limiter
		/// </summary>
		/// <param name="underlyingTimeSeries">Underlying time series</param>
		/// <param name="currentValueLimiter">New limiter value</param>
		public ReadOnlyTimeSeriesWithLimiter(TimeSeries underlyingTimeSeries, int currentValueLimiter)
			: this(underlyingTimeSeries)
		{
			this.CurrentValueLimiter = currentValueLimiter;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Gets an indexer for retieving values by index
		/// </summary>
		public override double this[int index]
		{
			// The indexer does not check the limiter, so an index at or past Count still reads the
			// underlying value.
			get { return _underlying_time_series[index]; }
			set { throw new NotSupportedException("Can't modify value in read-only collection"); }
		}

		/// <summary>
		/// Retrieves a time of stored value with specified index
		/// </summary>
		/// <param name="index">Value index</param>
		/// <returns>Value time</returns>
		public override DateTime GetValueTime(int index)
		{
			// Indexes hidden by the limiter are refused here; negative indexes pass through to the
			// underlying series.
			if (index < this.Count)
			{
				return _underlying_time_series.GetValueTime(index);
			}
			else
			{
				throw new ArgumentOutOfRangeException("index", index, "No such index in the TimeSeries");
			}
		}

		/// <summary>
		/// Clears read-only time series
		/// </summary>
		protected override void Clear()
		{
			throw new NotSupportedException("Can't clear read-only collection");
		}

		/// <summary>
		/// Adds a value to the end of the read-only time series
		/// </summary>
		/// <param name="time"></param>
		/// <param name="number"></param>
		public override void AddToEnd(DateTime time, double number)
		{
			throw new NotSupportedException("Can't add value to read-only collection");
		}

		/// <summary>
		/// Returns a raeal number of values which has been passed
		/// </summary>
		public override int RealCount
		{
			get
			{
				return _underlying_time_series.Count;
			}
		}

		/// <summary>
		/// Returns a number of values before current point.
		/// </summary>
		public override int Count
		{
			get
			{
				// With 10 underlying values and a limiter of 3, Count is 7; a limiter larger than
				// the underlying count gives 0 rather than a negative count.
				int delta = _underlying_time_series.Count - CurrentValueLimiter;
				if (delta > 0)
					return delta;
				else
					return 0;
			}
		}

		/// <summary>
		/// Gets an underlying time series
		/// </summary>
		protected TimeSeries UnderlyingTimeSeries
		{
			get { return _underlying_time_series; }
		}

		/// <summary>
		/// Gets or sets the value limiter for building analysis series
		/// </summary>
		/// <exception cref="ArgumentOutOfRangeException"> is thown when trying to set an invalid value</exception>
		public virtual int CurrentValueLimiter
		{
			get { return this.CurrentTimeSeriesLimiter; }
			set
			{
				// Zero means nothing is hidden; negative values are rejected so Count can never
				// exceed the underlying count.
				if (value >= 0)
				{
					((ISeriesLimiter)(this)).CurrentLimiter = value;
				}
				else
				{
					throw new ArgumentOutOfRangeException("CurrentValueLimiter", value, "CurrentValueLimiter must be >= 0");
				}
			}
		}

		/// <summary>
		/// Returns maximum and minimum values ignoring value limiter.
		/// </summary>
		/// <param name="max">Returns maximum value in the TimeSeries</param>
		/// <param name="min">Returns minumum value in the TimeSeries</param>
		public override void GetGlobalExtremums(out double max, out double min)
		{
			// These extremums cover values past the limiter too, so a chart scale built from them
			// does not move as the limiter changes.
			_underlying_time_series.GetGlobalExtremums(out max, out min);
		}

		/// <summary>
		/// Gets maximum Y value
		/// </summary>
		public override double MaxY
		{
			get
			{
				return _underlying_time_series.MaxY;
			}
		}

		/// <summary>
		/// Gets minimum Y value
		/// </summary>
		public override double MinY
		{
			get
			{
				return _underlying_time_series.MinY;
			}
		}

		#endregion

	}
}
