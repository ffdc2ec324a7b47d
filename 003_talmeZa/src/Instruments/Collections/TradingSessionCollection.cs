using System;
using System.Collections.Generic;
using melretix.Collections.Generic;

namespace talmeZa.Instruments.Collections
{
	/// <filterpriority>2</filterpriority>
	public class TradingSessionCollection : GenericListCollectionBase<TradingSession>
	{
		// array of sessions by day of week
		private List<TradingSessionCollection> _trading_sessions_by_day_of_week;

		public TradingSessionCollection() : this(true)
		{
		}

		/// <summary>
		/// Per-day sub-collections are built without their own day index, so lookups by day on them
		/// throw NotSupportedException.
		/// </summary>
		protected TradingSessionCollection(bool initializeByDay)
		{

			if(initializeByDay)
			{
				// add an element for each day
				_trading_sessions_by_day_of_week = new List<TradingSessionCollection>();
				// One sub-collection per DayOfWeek value, indexed by the enum's integer value,
				// Sunday being 0.
				foreach (DayOfWeek dayOfWeek in Enum.GetValues(typeof (DayOfWeek)))
				{
					_trading_sessions_by_day_of_week.Add(new TradingSessionCollection(false));
				}
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TradingSessionCollection"/> class.
		/// </summary>
		/// <param name="items">The items.</param>
		public TradingSessionCollection(TradingSession[] items) : this(true)
		{
			AddRange(items);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TradingSessionCollection"/> class.
		/// </summary>
		/// <param name="items">The items.</param>
		public TradingSessionCollection(TradingSessionCollection items) : this(true)
		{
			AddRange(items);
		}

		public virtual void AddRange(TradingSession[] items)
		{
			foreach (TradingSession obj in items)
			{
				Add(obj);
			}
		}

		public virtual void AddRange(TradingSessionCollection items)
		{
			foreach (TradingSession obj in items)
			{
				Add(obj);
			}
		}

		/// <summary>
		/// Inertes an element in the collection
		/// </summary>
		/// <param name="value"></param>
		public override void Add(TradingSession value)
		{
			base.Add(value);

			// add the session to the proper set of sessions for each day of week that the session occures
			if (_trading_sessions_by_day_of_week != null)
			{
				// The session is added to every day from start to end inclusive; a session whose
				// end day is before its start day, such as Friday to Sunday, is added to no day.
				for (int i = (int) value.StartDayOfWeek; i <= (int) value.EndDayOfWeek; i++)
				{
					_trading_sessions_by_day_of_week[i].Add(value);
				}
			}
		}

		/// <summary>
		/// Determines whether the collection contains a specific value
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public override bool Contains(TradingSession value)
		{
			return (base.Contains(value));
		}

		/// <summary>
		/// Returns the index of a specific item in the collection
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public override int IndexOf(TradingSession value)
		{
			return base.IndexOf(value);
		}

		/// <summary>
		/// Sets / gets a collection item at a specific index
		/// </summary>
		/// <param name="index"></param>
		public override TradingSession this[int index]
		{
			get { return base[index]; }
			set { base[index] = value; }
		}

		public TimeSpan TotalDuration
		{
			get
			{
				TimeSpan total = new TimeSpan(0);

				for (int i = 0; i < Count; i++)
				{
					total += this[i].Duration;
				}

				return total;
			}
		}

		/// <summary>
		/// Returns null rather than an empty collection when no session covers that day.
		/// </summary>
		public TradingSessionCollection GetTradingSessionsByDayOfWeek(DayOfWeek dayOfWeek)
		{
			if (_trading_sessions_by_day_of_week != null)
			{
				TradingSessionCollection trading_sessions = _trading_sessions_by_day_of_week[(int) dayOfWeek];
				if (trading_sessions.Count > 0)
					return trading_sessions;
				return null;
			}
			throw new NotSupportedException();
		}

		/// <summary>
		/// Looks only at sessions indexed under the time's own weekday and returns the first one
		/// containing it, or null.
		/// </summary>
		public TradingSession this[DateTime universalTime]
		{
			get
			{
				if (_trading_sessions_by_day_of_week != null)
				{
					TradingSessionCollection trading_sessions = _trading_sessions_by_day_of_week[(int) universalTime.DayOfWeek];
					for (int i = 0; i < trading_sessions.Count; i++)
					{
						if (trading_sessions[i].IsInTradingSession(universalTime))
							return trading_sessions[i];
					}
					return null;
				}
				throw new NotSupportedException();
			}
		}

		public TradingSession GetFirstTradingSession(DayOfWeek dayOfWeek)
		{
			if (_trading_sessions_by_day_of_week != null)
			{
				TradingSessionCollection trading_sessions = _trading_sessions_by_day_of_week[(int) dayOfWeek];
				if (trading_sessions.Count > 0)
					return trading_sessions[0];
				return null;
			}
			throw new NotSupportedException();
		}

		public TradingSession GetLastTradingSession(DayOfWeek dayOfWeek)
		{
			if (_trading_sessions_by_day_of_week != null)
			{
				TradingSessionCollection trading_sessions = _trading_sessions_by_day_of_week[(int) dayOfWeek];
				if (trading_sessions.Count > 0)
					return trading_sessions[trading_sessions.Count - 1];
				return null;
			}
			throw new NotSupportedException();
		}
	}
}
