/*
 * Parameterless void delegate, unlike the sender-and-args handlers elsewhere.
 */
namespace talmeZa.Trading
{
	public delegate void BrokerEventHandler();
}
