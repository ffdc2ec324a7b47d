/*
 * Presents the entry dates of a MarketEntryCollection as a double series in the ConvertToYYYMMDD
 * encoding. positionAgo indexes the collection directly; positions at or past its Count read 0,
 * which is what DateTime.MinValue encodes to. No values are stored here.
 */
using talmeZa.Analysis.ValueSeries;
using talmeZa.Data;
using talmeZa.Trading.TradeOrders.MarketEntries.Collections;

namespace talmeZa.Trading.TradeOrders.MarketEntries
{
	public class YYYHHMMEntryDate : DoubleSeries
	{
		public YYYHHMMEntryDate(MarketEntryCollection marketEntries) : base(true)
		{
			List = null;
			_market_entries = marketEntries;
		}

		public override double this[int positionAgo]
		{
			get
			{
				return _market_entries.Count > positionAgo ? _market_entries[positionAgo].Time.ConvertToYYYMMDD() : DateTimeHelper.ConvertToYYYMMDD(System.DateTime.MinValue);
			}
		}

		public override int Count
		{
			get
			{
				return _market_entries.Count;
			}
		}

		private MarketEntryCollection _market_entries;
	}
}
