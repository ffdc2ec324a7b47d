/*
 * Set-only properties for a currency, an exchange-settings flag, a data provider, a real-time data
 * provider and a broker.
 */
using talmeZa.Data.Providers;
using talmeZa.Trading;

namespace talmeZa.Instruments
{
	public interface IInstrumentModifier
	{
		string Currency { set; }
		bool ExchangeSettingsUsed { set;}
		IDataProvider DataProvider { set; }
		IDataProvider RealTimeDataProvider { set; }
		IBroker Broker { set; }
	}
}
