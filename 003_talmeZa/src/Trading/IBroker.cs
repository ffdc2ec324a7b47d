/*
 * Broker contract layered on lookup, real-time quote and base provider interfaces: it requests
 * brokerage, places, simulates and cancels BrokerTradeOrders, reports the current position and
 * managed orders, raises order-status, portfolio and simulated-order statistics events, and builds
 * BrokerTradeOrders from a TradeOrder or from an instrument, action and quantity.
 */
using talmeZa.Data.Providers;
using talmeZa.Instruments;
using talmeZa.Trading.Collections;
using talmeZa.Trading.TradeOrders;

namespace talmeZa.Trading
{
	public interface IBroker : IBaseLookupDataProvider, IRealTimeDataProvider, IDataProvider
	{
		void RequestBrokerage( bool holdThread, bool manageOnlyPlatformTrades );
		void RequestBrokerage( bool holdThread );
		void PlaceOrder( BrokerTradeOrder order );
		bool SimulateOrder( BrokerTradeOrder order );
		void CancelOrder( BrokerTradeOrder order );
 
		long CurrentPosition { get; }

 		BrokerTradeOrderCollection ManagedTradeOrders { get; }

		event OrderEventHandler OrderStatusChanged;
		event InstrumentEventHandler InstrumentInPortfolioChanged;
		event PortfolioStatisticsEventHandler PortfolioStatistics;
		event SimulatedOrderStatisticsEventHandler SimulatedOrderStatistics;

		bool SingletonBroker { get; }

		BrokerTradeOrder CreateBrokerTradeOrder( TradeOrder tradeOrder );
		BrokerTradeOrder CreateBrokerTradeOrder( Instrument instrument, TradeOrderAction orderType, int quantity );
		/// <summary>
		/// Only this overload takes a limit price and a BrokerTradeOrderType; the shorter one
		/// carries neither.
		/// </summary>
		BrokerTradeOrder CreateBrokerTradeOrder( Instrument instrument, TradeOrderAction orderType, double limitPrice, int quantity, BrokerTradeOrderType brokerTradeOrderType );
        void CancelAll();
	}
}
