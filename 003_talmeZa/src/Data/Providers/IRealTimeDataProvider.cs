/*
 * Adds trade and quote events, a real-time quote request, and a singleton flag.
 */
namespace talmeZa.Data.Providers
{
	public interface IRealTimeDataProvider : IDataProvider
	{
	 	event NewTradeEventHandler NewTrade;
		event NewQuoteEventHandler NewQuote;

		void RequestRealTimeQuotes( bool holdThread );

		bool SingletonRealTimeDataProvider { get; }
	}
}
