using System;
using melretix;
using melretix.Drawing;
using melretix.Drawing.Charts;
using melretix.Drawing.Charts.Axes.Collections;
using melretix.Serialization;
using talmeZa.Instruments;

namespace talmeZa.Data
{
	/// <summary>
	/// Intraday bar whose length is Minutes; its end is clipped to the trading session close when
	/// the plain interval would run past it.
	/// </summary>
	[CustomSerializable("{F26819CA-FBF6-44c6-8BDD-3CE7DF103AB1}")]
	public class IntradayBar : TimeIntervalBar, ICustomSerializable
	{
		//	Times for drawing chart
		private DateTime _chart_start_time;
		private DateTime _chart_end_time;
		//	TimeSpan used for adding time to bar start time
		//	if the result exceeds trading session end time
		//	end time is adjusted to the trading session end time
		private TimeSpan _time_interval;

		public int Minutes;

		public IntradayBar(Instrument instrument, DateTime universalStartTime, int minutes, double open, double high, double low, double close, long openInterest, long volume, int barNumber)
			: base(instrument, universalStartTime, open, high, low, close, openInterest, volume, System.TimeSpan.FromMinutes(minutes), barNumber)
		{
			this.Minutes = minutes;
			// Minutes must be set before this call, because the interval is derived from it.
			this.internal_construct();
		}

		/// <summary>
		/// Constructor used for serialization/deserialization.
		/// </summary>
		/// <param name="serializer"></param>
		public IntradayBar(Serializer serializer)
			: base(serializer)
		{
			this.internal_construct();
		}

		private void internal_construct()
		{
			this._time_interval = TimeSpan.FromMinutes(this.Minutes);
		}

		public override void Serialize(Serializer serializer)
		{
			serializer.StartElement("IntradayBar");
			base.Serialize(serializer);
			// When loading, this assigns the stored value, so the interval is rebuilt only after
			// it.
			this.Minutes = serializer.DataElement("Minutes", this.Minutes);

			serializer.EndElement();

			if(serializer.Loading)
			{
				// The serializer constructor ran internal_construct before Minutes was read, so
				// the interval has to be recomputed here.
				this.internal_construct();
			}
		}

		public override BarType BarType
		{
			get { return BarType.Intraday; }
		}

		protected override void CreateTimes(Instrument instrument)
		{
			//	Find local bar start time
			this.start_time = instrument.TimeZone.ToLocalTime(this.universal_start_time);
			//	Round local bar start time to minutes:
			//	remove seconds and fractional part of seconds
			this.start_time = new DateTime(this.start_time.Year, this.start_time.Month, this.start_time.Day,
				this.start_time.Hour, this.start_time.Minute, 0, 0);
			//	Adjust bar start time - it most likely should be equal in milliseconds
			//	with the start time from other bars for this instrument.
			this.universal_start_time = instrument.TimeZone.ToUniversalTime(this.start_time);
			this.UpdateTimes(instrument);
		}

		protected override void UpdateTimes(Instrument instrument)
		{
			base.UpdateTimes(instrument);
			DateTime S = this.StartTime;
			// Chart times use the start time truncated to whole minutes; for a 15-minute bar
			// starting 09:30 local, the chart span is 09:30 to 09:45 converted to universal time.
			DateTime TT = new DateTime(S.Year, this.StartTime.Month, this.StartTime.Day,
				this.StartTime.Hour, this.StartTime.Minute, 0);
			this._chart_start_time = instrument.TimeZone.ToUniversalTime(TT);
			this._chart_end_time = this._chart_start_time.AddTicks(this._time_interval.Ticks);

			TradingSession TS = instrument.Calendar.GetTradingSession(this.universal_start_time);
			this.end_time = this.start_time.Add(this._time_interval);
			this.universal_end_time = instrument.TimeZone.ToUniversalTime(this.end_time);

			// With no trading session for the start time, the end stays at start plus the
			// interval.
			if(TS != null && !TS.IsInTradingSession(this.universal_end_time))
			{
				this.end_time = new DateTime(this.start_time.Year, this.start_time.Month, this.start_time.Day,
					TS.ClosingHour, TS.ClosingMinute, 0, 0);

				// Sessions that include the closing minute end one millisecond before the next
				// minute, so a 16:00 close gives 16:00:59.999.
				if(TS.IncludesClosingMinute)
				{
					this.end_time += new TimeSpan(0, 0, 1, 0, -1);
				}

				this.universal_end_time = instrument.TimeZone.ToUniversalTime(this.end_time);
			}
		}

		internal override DateTime UniversalChartStartTime
		{
			get { return this._chart_start_time; }
		}

		internal override DateTime UniversalChartEndTime
		{
			get { return this._chart_end_time; }
		}

		public override TimeSpan TimeInterval
		{
			get { return this._time_interval; }
		}
	}
}
