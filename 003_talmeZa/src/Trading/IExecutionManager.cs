/*
 * Start takes the IBroker to work with, Execute passes TradeOrders, and Shutdown stops; errors and
 * messages come back as events.
 */
using talmeZa.Data.Providers;
using talmeZa.Trading.TradeOrders;

namespace talmeZa.Trading
{
	public interface IExecutionManager
	{
		void Start( IBroker broker );
		void Shutdown();
		void Execute( TradeOrder tradeOrder );

		event ErrorEventHandler Error;
		event MessageEventHandler Message;
	}
}
