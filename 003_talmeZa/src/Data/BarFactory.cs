using System;
using talmeZa.Data.Providers;
using talmeZa.Data.Collections;
using talmeZa.Instruments;

namespace talmeZa.Data
{
	/// <summary>
	/// Summary description for BarFactory.
	/// </summary>
	public class BarFactory
	{
		/// <summary>
		///  returns a new instance of a bar that matches the parameters of the incoming bar
		/// </summary>
		/// <param name="instrument">the instrument for the new bar</param>
		/// <param name="barType">the bar type for the new bar</param>
		/// <param name="intervalMultiplier">the interval for the new bar</param>
		/// <param name="universalStartTime">the universal start time of the new bar</param>
		/// <param name="open">the open value of the new bar</param>
		/// <param name="high">the high value of the new bar</param>
		/// <param name="low">the low value of the new bar</param>
		/// <param name="close">the close value of the new bar</param>
		/// <param name="openInterest">the open interest of the new bar</param>
		/// <param name="volume">the volume of the new bar</param>
		/// <param name="barNumber">the number of the new bar</param>
		/// <returns>
		/// instance of Bar.
		/// </returns>
		static public Bar CreateBar( Instrument instrument, BarType barType, int intervalMultiplier, DateTime universalStartTime, 
			double open, double high, double low, double close, long openInterest, long volume, int barNumber )
		{
			// Builds a bar from a single time; for range, volume and tick bars the start is also
			// used as the end, and the bar later grows as ticks arrive.
			switch( barType )
			{
				case BarType.Range:
					return RangeBar.Create( instrument, universalStartTime, universalStartTime, open, high, low, close, openInterest, volume, barNumber );

				case BarType.Volume:
					return VolumeBar.Create( instrument, universalStartTime, universalStartTime, open, high, low, close, openInterest, volume, barNumber );

				case BarType.Tick:
					// For tick bars intervalMultiplier is passed as the tick count of the bar.
					return TickBar.Create( instrument, intervalMultiplier, universalStartTime, universalStartTime, open, high, low, close, openInterest, volume, barNumber );

				case BarType.Second:
				case BarType.Intraday:
				case BarType.Daily:
				case BarType.Weekly:
				case BarType.Monthly:
					return TimeIntervalBar.Create( instrument, barType, intervalMultiplier, universalStartTime, open, high, low, close, openInterest, volume, barNumber );

				default:
					// Throws for any BarType without a case here, so a new bar type needs a case
					// in every switch of this class.
					throw new Exception( "ERROR!!! BarType " + barType.ToString() + " not supported" );
			}
		}

		/// <summary>
		/// These request overloads always pass bar number 0.
		/// </summary>
		static public Bar CreateBar( BarRequest historicalRequest, DateTime universalStartTime, 
			double open, double high, double low, double close, long openInterest, long volume )
		{
			return CreateBar( historicalRequest.Instrument, historicalRequest.TypeOfBarsToGet, historicalRequest.BarIntervalMultiplier, 
				universalStartTime, open, high, low, close, openInterest, volume, 0 );
		}

		static public Bar CreateBar( BarRequest historicalRequest, DateTime universalStartTime, 
			double open, double high, double low, double close, long volume )
		{
			// Open interest -1 is passed when the caller has none.
			return CreateBar( historicalRequest.Instrument, historicalRequest.TypeOfBarsToGet, historicalRequest.BarIntervalMultiplier, 
				universalStartTime, open, high, low, close, -1, volume, 0 );
		}

		static public Bar CreateBar( Instrument instrument, BarType barType, int intervalMultiplier, DateTime universalStartTime,
			double open, double high, double low, double close, long volume )
		{
			return CreateBar( instrument, barType, intervalMultiplier, universalStartTime, open, high, low, close, -1, volume, 0 );
		}

		/// <summary>
		///  returns a new instance of a bar that matches the parameters of the incoming bar
		/// </summary>
		/// <param name="instrument">the instrument for the new bar</param>
		/// <param name="barType">the bar type for the new bar</param>
		/// <param name="intervalMultiplier">the interval for the new bar</param>
		/// <param name="universalStartTime">the universal start time of the new bar</param>
		/// <param name="universalEndTime">the universal end time of the new bar</param>
		/// <param name="open">the open value of the new bar</param>
		/// <param name="high">the high value of the new bar</param>
		/// <param name="low">the low value of the new bar</param>
		/// <param name="close">the close value of the new bar</param>
		/// <param name="openInterest">the open interest of the new bar</param>
		/// <param name="volume">the volume of the new bar</param>
		/// <param name="barNumber">the number of the new bar</param>
		/// <returns>
		/// instance of Bar.
		/// </returns>
		static public Bar CreateBar( Instrument instrument, BarType barType, int intervalMultiplier, DateTime universalStartTime, DateTime universalEndTime,
			double open, double high, double low, double close, long openInterest, long volume, int barNumber )
		{
			// The two-time overload gives range, volume and tick bars a real end time and passes
			// it to time interval bars as well.
			switch( barType )
			{
				case BarType.Range:
					return RangeBar.Create( instrument, universalStartTime, universalEndTime, open, high, low, close, openInterest, volume, barNumber );

				case BarType.Volume:
					return VolumeBar.Create( instrument, universalStartTime, universalEndTime, open, high, low, close, openInterest, volume, barNumber );

				case BarType.Tick:
					return TickBar.Create( instrument, intervalMultiplier, universalStartTime, universalEndTime, open, high, low, close, openInterest, volume, barNumber );

				case BarType.Second:
				case BarType.Intraday:
				case BarType.Daily:
				case BarType.Weekly:
				case BarType.Monthly:
					return TimeIntervalBar.Create( instrument, barType, intervalMultiplier, universalStartTime, universalEndTime, open, high, low, close, openInterest, volume, barNumber );

				default:
					throw new Exception( "ERROR!!! BarType " + barType.ToString() + " not supported" );
			}
		}

		static public Bar CreateBar( BarRequest historicalRequest, DateTime universalStartTime, DateTime universalEndTime,
			double open, double high, double low, double close, long openInterest, long volume )
		{
			return CreateBar( historicalRequest.Instrument, historicalRequest.TypeOfBarsToGet, historicalRequest.BarIntervalMultiplier, 
				universalStartTime, universalEndTime,	open, high, low, close, openInterest, volume, 0 );
		}

		static public Bar CreateBar( BarRequest historicalRequest, DateTime universalStartTime, DateTime universalEndTime,
			double open, double high, double low, double close, long volume )
		{
			return CreateBar( historicalRequest.Instrument, historicalRequest.TypeOfBarsToGet, historicalRequest.BarIntervalMultiplier, 
				universalStartTime, universalEndTime,	open, high, low, close, -1, volume, 0 );
		}

		/// <summary>
		///  returns a new instance of a BarCollection that is compatible with the given instrument, barType, and interval
		/// </summary>
		/// <param name="instrument">the instrument for the new BarCollection</param>
		/// <param name="barType">the bar type for the new BarCollection</param>
		/// <param name="intervalMultiplier">the interval for the new BarCollection</param>
		/// <returns>
		/// instance of BarCollection.
		/// </returns>
		static public BarCollection CreateBarCollection( Instrument instrument, BarType barType, int intervalMultiplier, bool realTime )
		{
			// A collection type is picked for each bar type, matching the bar classes chosen in
			// CreateBar.
			switch( barType )
			{
				case BarType.Range:
					return new RangeBarCollection( instrument, intervalMultiplier, realTime );

				case BarType.Volume:
					return new VolumeBarCollection( instrument, intervalMultiplier, realTime );

				case BarType.Tick:
					return new TickBarCollection( instrument, intervalMultiplier, realTime );

				case BarType.Second:
				case BarType.Intraday:
				case BarType.Daily:
				case BarType.Weekly:
				case BarType.Monthly:
					return new TimeIntervalBarCollection( instrument, barType, intervalMultiplier, realTime );

				default:
					throw new Exception( "BarType " + barType.ToString() + " not supported" );
			}
		}

		static public BarCollection CreateBarCollection( BarRequest historicalRequest )
		{
			return CreateBarCollection( historicalRequest.Instrument, historicalRequest.TypeOfBarsToGet, 
				historicalRequest.BarIntervalMultiplier, historicalRequest.DataRange.RealTime );
		}

		static public BarCollection CreateBarCollection( BarCollection compatibleBarCollection )
		{
			return CreateBarCollection( compatibleBarCollection.Instrument, compatibleBarCollection.BarType, 
				compatibleBarCollection.IntervalMultiplier, compatibleBarCollection.RealTime );
		}

		/// <summary>
		///  returns a new instance of a BarCollection that is compatible with the given instrument, barType, and interval, but sets 
		///  UseMarketTradingSession to false
		/// </summary>
		/// <param name="instrument">the instrument for the new BarCollection</param>
		/// <param name="barType">the bar type for the new BarCollection</param>
		/// <param name="timeIntervalMultiplier">the interval for the new BarCollection</param>
		/// <returns>
		/// instance of BarCollection.
		/// </returns>
		static public BarCollection CreateUnrestrictedBarCollection( Instrument instrument, BarType barType, int timeIntervalMultiplier, bool realTime )
		{
			// Same collection as CreateBarCollection, with the trading session restriction always
			// turned off afterwards.
			BarCollection barCollection = CreateBarCollection( instrument, barType, timeIntervalMultiplier, realTime );

			// set these again just in case the above method called set them
			barCollection.UseMarketTradingSession = false; // just in case...
			
			return barCollection;
		}

		static public BarCollection CreateUnrestrictedBarCollection( BarRequest historicalRequest )
		{
			BarCollection barCollection = CreateBarCollection( historicalRequest );
			
			// set these again just in case the above method called set them
			barCollection.UseMarketTradingSession = false; // just in case...
			
			return barCollection;
		}

		static public BarCollection CreateUnrestrictedBarCollection( BarCollection compatibleBarCollection )
		{
			BarCollection barCollection = CreateBarCollection( compatibleBarCollection );
			
			// set these again just in case the above method called set them
			barCollection.UseMarketTradingSession = false; // just in case...
			
			return barCollection;
		}

		static public BarCollection CreateUnrestrictedBarCollection( BarCollection compatibleBarCollection, bool updateBarTimes )
		{
			BarCollection barCollection = CreateBarCollection( compatibleBarCollection );
			
			// set these again just in case the above method called set them
			barCollection.UseMarketTradingSession = false; // just in case...
			// Only this overload also sets UpdateBarTimes; the other overloads leave the
			// collection's own value.
			barCollection.UpdateBarTimes = updateBarTimes;
			
			return barCollection;
		}

		public BarFactory() {}
	}
}
