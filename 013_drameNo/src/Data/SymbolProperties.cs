using System;

using talmeZa.Data;
using talmeZa.Data.Providers;
using talmeZa.Instruments;
using talmeZa.Trading;

namespace drameNo.Data
{
	/// <summary>
	/// What to load and from where: the instrument, the providers (a null real-time provider means
	/// the historical one serves real time too; a null broker means no trading), the symbol name
	/// each of them knows the instrument by, and the kind of bars. Two properties are equal when
	/// they name the same symbol, providers and bars.
	/// </summary>
	public class SymbolProperties
	{
		public Instrument Instrument;
		public IHistoricalBarDataProvider HistoricalBarDataProvider;
		public IRealTimeBarDataProvider RealTimeBarDataProvider;
		public IBroker Broker;
		public string HistoricalSymbolName;
		public string RealTimeSymbolName;
		public string BrokerSymbolName;
		public BarType BarType;
		public int IntervalMultiplier = 1;
		public BarVolumeType BarVolumeType;

		private string Key
		{
			get
			{
				return String.Join("|", new string[] { Instrument != null ? Instrument.SymbolName : "", Name(HistoricalBarDataProvider), Name(RealTimeBarDataProvider), Name(Broker),
					HistoricalSymbolName, RealTimeSymbolName, BrokerSymbolName, BarType.ToString(), IntervalMultiplier.ToString(), BarVolumeType.ToString() });
			}
		}

		private static string Name(IDataProvider dataProvider)
		{
			return dataProvider != null ? dataProvider.Name : "";
		}

		public override int GetHashCode()
		{
			return Key.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			return obj is SymbolProperties && ((SymbolProperties)obj).Key == Key;
		}
	}
}
