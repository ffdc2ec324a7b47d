/*
 * Declares write access to a Bar: its number, prices, open interest, volume, collection index and
 * zero-length flag, times computed from an Instrument, and copying from another Bar.
 */
using talmeZa.Instruments;

namespace talmeZa.Data
{
	/// <summary>
	/// Supports network caching for <see cref="Bar"/>
	/// </summary>
	public interface IBarModifier
	{
		int BarNumber { get; set; }
		/// <summary>
		/// RangeBar's constructor calls this through the interface right after base construction,
		/// passing its universal end time as the last tick time.
		/// </summary>
		void SetLastTickTime( System.DateTime universalLastTickTime, Instrument instrument );
		double Open { get; set; }
		double High { get; set; }
		double Low { get; set; }
		double Close { get; set; }
		long OpenInterest { get; set; }
		long Volume { get; set; }

		System.DateTime UniversalChartStartTime { get; }
		System.DateTime UniversalChartEndTime { get; }
		void UpdateTimes(Instrument instrument);

		void CreateTimes( Instrument instrument );

		bool ZeroLengthCorrection { get; set; }

		int BarCollectionIndex { get; set; }

		void CopyDataFromBar( Bar bar );
		double X { get; }
	}
}
