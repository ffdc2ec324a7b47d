using System;
using talmeZa.Instruments;
using melretix.Serialization;

namespace talmeZa.Data
{
	/// <summary>
	/// DailyBar represents a daily bar.
	/// </summary>
	[CustomSerializable("{54DA4D48-1DB1-4362-AFC1-53F803762151}")]
	public class DailyBar : TimeIntervalBar, ICustomSerializable
	{
		/// <summary>
		/// Chart start is the local midnight of the bar's day, converted to universal time, so the
		/// chart slot is whole days even when the session opens later.
		/// </summary>
		private DateTime _universal_chart_start_time;
		private DateTime _universal_chart_end_time;
		private TimeSpan _time_interval;

		/// <summary>
		/// Empty for now; it is still called from both constructors, so setup added here runs
		/// whether the bar is built from values or deserialized.
		/// </summary>
		private void internal_construct()
		{
		}

		/// <summary>
		/// Constructs an instance of DailyBar.
		/// </summary>
		/// <param name="instrument">The instrument to which the bar belongs.</param>
		/// <param name="universalStartTime">The universal time of the start of the bar.</param>
		/// <param name="open">The open value.</param>
		/// <param name="high">The high value.</param>
		/// <param name="low">The low value.</param>
		/// <param name="close">The close value.</param>
		/// <param name="openInterest">The open interest.</param>
		/// <param name="volume">The volume.</param>
		/// <param name="barNumber">The bar number.</param>
		public DailyBar( Instrument instrument, DateTime universalStartTime, double open, double high, double low, double close, long openInterest, long volume, int barNumber )
			: base( instrument, universalStartTime, open, high, low, close, openInterest, volume, TimeSpan.FromDays(1), barNumber )
		{
			internal_construct();
		}

		public DailyBar( Serializer serializer )
			: base( serializer )
		{
			internal_construct();
		}

		public override void Serialize( Serializer serializer )
		{
			serializer.StartElement("DailyBar");
			base.Serialize( serializer );
			serializer.EndElement();
		}

		public override BarType BarType 
		{ 
			get { return BarType.Daily; } 
		}

		protected override void CreateTimes( Instrument instrument )
		{
			// set the start time
			start_time = instrument.TimeZone.ToLocalTime( universal_start_time );
			
			// set because there are trading sessions that cross midnight and when calculating end time back again to local time it would be off
			_last_tick_time = instrument.TimeZone.ToLocalTime( _last_tick_universal_time );
			
			// The day comes from the last tick's local time, not from the start time, so a session
			// that crosses midnight gives the bar the day its ticks actually fall on.
			TradingSession first_ts = instrument.Calendar.GetClosestFirstTradingSession( _last_tick_time );

			// this just sets the milliseconds to zero as well
			start_time = new DateTime( _last_tick_time.Year, _last_tick_time.Month, _last_tick_time.Day, first_ts.OpeningHour, first_ts.OpeningMinute, 0, 0 );
			
			// Universal start is derived again from the local session open, so it may differ from
			// the universalStartTime given to the constructor.
			universal_start_time = instrument.TimeZone.ToUniversalTime( start_time );

			UpdateTimes( instrument );
		}

		protected override void UpdateTimes( Instrument instrument )
		{
			base.UpdateTimes(instrument);
			
			// The closing session is looked up from the same last tick time as the opening
			// session, so both ends fall on one calendar day.
			TradingSession last_ts = instrument.Calendar.GetClosestLastTradingSession( _last_tick_time );

			// Example: a session closing 16:15 gives end time 16:15:00.000, and with
			// IncludesClosingMinute it becomes 16:15:59.999.
			end_time = new DateTime( _last_tick_time.Year, _last_tick_time.Month, _last_tick_time.Day, last_ts.ClosingHour, last_ts.ClosingMinute, 0, 0 );
			// factor in the IncludesClosingMinute part of the trading session
			if( last_ts.IncludesClosingMinute ) end_time += new TimeSpan( 0, 0, 1, 0, -1 );
			
			universal_end_time = instrument.TimeZone.ToUniversalTime( end_time );

			// Date part of the local start only, so the chart start is local midnight.
			DateTime chart_start = new DateTime( start_time.Year, start_time.Month, start_time.Day );
			_universal_chart_start_time = instrument.TimeZone.ToUniversalTime( chart_start );
			// use datetime ticks to add one day.  always use universaltime when manipulating datetime ticks because
			// you never know when the day may change due to DST or something
			
			_time_interval = new TimeSpan( end_time.Subtract ( start_time).Days + 1, 0, 0, 0);
			// Example: start and end on the same day give Days 0, an interval of 1 day, and a
			// chart end one day after the chart start; a session ending two days later gives 3
			// days.
			_universal_chart_end_time = _universal_chart_start_time.AddTicks ( _time_interval.Ticks );
		}

		internal override DateTime UniversalChartStartTime 
		{ 
			get { return _universal_chart_start_time; } 
		} 

		internal override DateTime UniversalChartEndTime 
		{ 
			get { return _universal_chart_end_time; } 
		} 
		
		public override TimeSpan TimeInterval { get { return _time_interval; } }

		internal override bool IsEndTimeBelongsToThisBar( DateTime universalTime )
		{
			// Compares calendar dates of universal times only, so any time on the same UTC date as
			// the end counts as the end of this bar.
			return UniversalEndTime.Date == universalTime.Date;
		}
	}
}
