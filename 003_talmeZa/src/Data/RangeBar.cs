using System;
using melretix.Serialization;
using talmeZa.Instruments;

namespace talmeZa.Data
{
	/// <summary>
	/// Represents a bar whose length is defined by number of Ticks i.e. when a price of any tick 
	/// goes beyond the current Bar's High + Interval or Low - Interval, a new bar is created
	/// </summary>
	[CustomSerializable( "{73A08ED8-12F8-4206-A002-37E6191A940A}" )]
	public class RangeBar : Bar, ICustomSerializable
	{
		/// <summary>
		/// Chart times are kept in universal time so lookups by chart position can compare against
		/// universal values without converting on each call.
		/// </summary>
		private DateTime _chart_start_time;
		private DateTime _chart_end_time;

		private void internal_construct()
		{
		}

		public RangeBar( Instrument instrument, DateTime universalStartTime, DateTime universalEndTime, double open, double high, double low, double close, long openInterest, long volume, int barNumber ) :
			base( instrument, universalStartTime, universalEndTime, open, high, low, close, openInterest, volume, barNumber )
		{
			// This constructor runs before the last tick time is set, so end times are in place
			// before any lookup uses them.
			internal_construct();

			( (IBarModifier)this ).SetLastTickTime( universalEndTime, instrument );
		}

		public RangeBar( Serializer serializer ) : base( serializer )
		{
			internal_construct();
		}

		public override void Serialize( Serializer serializer )
		{
			serializer.StartElement( "RangeBar" );
			base.Serialize( serializer );
			serializer.EndElement();

			// Only on load is the end time reset from the last tick time, because serialization
			// stores the last tick time rather than the end time.
			if( serializer.Loading ) // CreateTimes requires Instrument, so call it externally during next Load step
			{
				universal_end_time = _last_tick_universal_time;
				internal_construct();
			}
		}

		public static RangeBar Create( Instrument instrument, DateTime universalStartTime, DateTime universalEndTime, double open, double high, double low, double close, long openInterest, long volume, int barNumber )
		{
			return new RangeBar( instrument, universalStartTime, universalEndTime, open, high, low, close, openInterest, volume, barNumber );
		}

		public override BarType BarType
		{
			get { return BarType.Range; }
		}

		/// <summary>
		/// Local times are derived from universal times here, and UpdateTimes must run after them
		/// because it converts the local StartTime and EndTime back to universal chart times.
		/// </summary>
		protected override void CreateTimes( Instrument instrument )
		{
			start_time = instrument.TimeZone.ToLocalTime( universal_start_time );
			end_time = instrument.TimeZone.ToLocalTime( universal_end_time ); // Fixed. This is for cluster colloection reduction only - _last_tick(or currrent)_ time will not go below this one
			UpdateTimes( instrument );				
		}

		protected override void UpdateTimes( Instrument instrument )
		{
			base.UpdateTimes( instrument );

			_chart_start_time = instrument.TimeZone.ToUniversalTime( StartTime );
			_chart_end_time = instrument.TimeZone.ToUniversalTime( EndTime );
		}

		/// <summary>
		/// The end time follows the latest tick, so a range bar's end can move forward while the
		/// bar is being built.
		/// </summary>
		protected override void SetLastTickTime( DateTime universalLastTickTime, Instrument instrument )
		{
			universal_end_time = universalLastTickTime;
			end_time = instrument.TimeZone.ToLocalTime( universal_end_time );
			base.SetLastTickTime( universalLastTickTime, instrument );
		}

		// Required forRange bars because we can not own bar with _chart_end_time = _chart_start_time, but we
		// can have _universal_end_time = _universal_start_time
		internal override bool IsEndTimeBelongsToThisBar( DateTime universalTime )
		{
			// The start is excluded and the end included, so a bar whose end equals its start
			// still owns only one end time.
			return universalTime > universal_start_time && universalTime <= universal_end_time;
		}

		// Required forRange bars because we can not own bar with _chart_end_time = _chart_start_time, but we
		// can have _universal_end_time = _universal_start_time
		internal override bool IsTimeBelongsToThisBar( DateTime universalTime )
		{
			// The start is included and the end excluded, so two adjacent bars that share a
			// boundary time never both claim it.
			return universalTime >= universal_start_time && universalTime < universal_end_time;
		}

		internal override bool IsLocalTimeBelongsToThisBar( DateTime time )
		{
			return time >= start_time && time < end_time;
		}

		public override TimeSpan TimeInterval
		{
			get
			{
				// With equal start and end times this is zero.
				return EndTime - StartTime; // Bar interval in _chart_ times of the bar
			}
		}

		internal override DateTime UniversalChartStartTime
		{
			get { return _chart_start_time; }
		}

		internal override DateTime UniversalChartEndTime
		{
			get { return _chart_end_time; }
		}

		/// <summary>
		/// WIth interval multiplied by 100 to avoid double precision issues
		/// </summary>
		internal bool IsInRangeX100( double tickPrice, Instrument instrument, int _interval_multiplier )
		{
			// The interval is passed in hundredths of a price unit, and the 0.0000001 margin
			// absorbs floating point error. For example, with High 10.50, Low 10.00 and multiplier
			// 100, any tick from 9.50 to 11.00 passes.
			return tickPrice >= this.High - _interval_multiplier / 100f - 0.0000001 &&
						 tickPrice <= this.Low + _interval_multiplier / 100f + 0.0000001;
		}
	}
}
