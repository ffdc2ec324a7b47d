using System;
using talmeZa.Instruments;
using melretix.Serialization;

namespace talmeZa.Data
{
	/// <summary>
	/// TickBar represents a tick bar.
	/// </summary>
	[CustomSerializable("{DA1AEADE-9772-4073-8103-27AB908A60AA}")]
	public class TickBar : Bar, ICustomSerializable
	{
		/// <summary>
		/// Despite the names, both fields hold universal times converted from the local start and
		/// end.
		/// </summary>
		private DateTime _chart_start_time;
		private DateTime _chart_end_time;

		public int Ticks;

		private void internal_construct()
		{
		}

		/// <summary>
		/// Constructs an instance of TickBar.
		/// </summary>
		/// <param name="instrument">The instrument to which the bar belongs.</param>
		/// <param name="ticks">The number of ticks in the bar.</param>
		/// <param name="universalStartTime">The universal time of the start of the bar.</param>
		/// <param name="universalEndTime">The universal time of the end of the bar.</param>
		/// <param name="open">The open value.</param>
		/// <param name="high">The high value.</param>
		/// <param name="low">The low value.</param>
		/// <param name="close">The close value.</param>
		/// <param name="openInterest">The open interest.</param>
		/// <param name="volume">The volume.</param>
		/// <param name="barNumber">The bar number.</param>
		public TickBar( Instrument instrument, int ticks, DateTime universalStartTime, DateTime universalEndTime, double open, double high, double low, double close, long openInterest, long volume, int barNumber )
			: base( instrument, universalStartTime, universalEndTime, open, high, low, close, openInterest, volume, barNumber )
		{
			Ticks = ticks;
			internal_construct();
			((IBarModifier)this).SetLastTickTime( universalEndTime, instrument ); // time based bars don't allow their end time to be modified after they are created
		}

		public TickBar( Serializer serializer )
			: base( serializer )
		{
			internal_construct();
		}

		public override void Serialize( Serializer serializer )
		{
			serializer.StartElement( "TickBar" );
			base.Serialize( serializer );
			// DataElement both writes and reads, so the same line saves Ticks and restores it when
			// loading.
			Ticks = serializer.DataElement( "Ticks", Ticks );
			serializer.EndElement();

			if( serializer.Loading )
			{
				// custom initializations
				universal_end_time = _last_tick_universal_time; // this will fix time based bars
				internal_construct();
			}
		}

		public static TickBar Create( Instrument instrument, int ticks, DateTime universalStartTime, DateTime universalEndTime,
			double open, double high, double low, double close, long openInterest, long volume, int barNumber )
		{
			return new TickBar( instrument, ticks, universalStartTime, universalEndTime,
				open, high, low, close, openInterest, volume, barNumber );
		}

		public override BarType BarType 
		{ 
			get { return BarType.Tick; } 
		}

		protected override void CreateTimes( Instrument instrument )
		{
			start_time = instrument.TimeZone.ToLocalTime( universal_start_time );
			end_time = instrument.TimeZone.ToLocalTime( universal_end_time );
			UpdateTimes( instrument );
		}

		protected override void UpdateTimes( Instrument instrument )
		{
			base.UpdateTimes(instrument);
			_chart_start_time = instrument.TimeZone.ToUniversalTime( StartTime );
			_chart_end_time = instrument.TimeZone.ToUniversalTime( EndTime );
		}

		protected override void SetLastTickTime( DateTime universalLastTickTime, Instrument instrument )
		{
			// Each new tick moves the bar end forward; local end is recomputed before the base
			// class records the tick.
			universal_end_time = universalLastTickTime;
			end_time = instrument.TimeZone.ToLocalTime( universal_end_time );

			base.SetLastTickTime( universalLastTickTime, instrument );
		}

		internal override bool IsEndTimeBelongsToThisBar( DateTime universalTime )
		{
			// Range is (start, end]: a time equal to the start is not an end of this bar, while a
			// time equal to the end is.
			return universalTime > universal_start_time && universalTime <= universal_end_time;
		}

		internal override bool IsTimeBelongsToThisBar( DateTime universalTime )
		{
			// Range is [start, end), the reverse of IsEndTimeBelongsToThisBar, so a time equal to
			// the end counts only as an end.
			return universalTime >= universal_start_time && universalTime < universal_end_time;
		}

		internal override bool IsLocalTimeBelongsToThisBar( DateTime time )
		{
			return time >= start_time && time < end_time;
		}
		
		/// <summary>
		/// Varies per bar; zero when start and end are equal, as for a bar made by the single-time
		/// factory overload.
		/// </summary>
		public override TimeSpan TimeInterval { get { return EndTime - StartTime; } }

		internal override DateTime UniversalChartStartTime
		{
			get { return _chart_start_time; }
		}

		internal override DateTime UniversalChartEndTime
		{
			get { return _chart_end_time; }
		}
	}
}
