/*
 * Void delegate passing only a BrokerTradeOrder, without a sender.
 */
namespace talmeZa.Trading
{
	public delegate void OrderEventHandler( BrokerTradeOrder order );
}
