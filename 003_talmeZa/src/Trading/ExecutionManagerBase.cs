/*
 * Links an order-execution manager to a typed broker. Start stores the broker and subscribes to
 * its OrderStatusChanged event, and Shutdown clears the broker and unsubscribes. Execute asks the
 * broker to build a BrokerTradeOrder from a TradeOrder and place it. Each status change is raised
 * as a Message event, and errors are raised through OnError.
 */
using talmeZa.Data.Providers;
using talmeZa.Trading.TradeOrders;

namespace talmeZa.Trading
{
	public abstract class ExecutionManagerBase<TBroker, TBrokerTradeOrder> : IExecutionManager
		where TBroker : class, IBroker
		where TBrokerTradeOrder : BrokerTradeOrder, new()
	{
		private TBroker _broker;
		public TBroker Broker
		{
			get { return this._broker; }
			// Unsubscribes from the old broker before subscribing to the new one; assigning the
			// same broker again changes nothing, so the handler is never attached twice.
			private set
			{
				if (this._broker != value)
				{
					if (this._broker != null)
						this._broker.OrderStatusChanged -= this.Broker_OrderStatusChanged;
					
					this._broker = value;
					
					if (this._broker != null)
						this._broker.OrderStatusChanged += this.Broker_OrderStatusChanged;
				}
			}
		}
		
		public virtual void Start(IBroker broker)
		{
			// A direct cast: a broker that is not a TBroker throws InvalidCastException.
			this.Broker = (TBroker)broker;
		}
		
		public virtual void Shutdown()
		{
			this.Broker = null;
		}
		
		public virtual void Execute(TradeOrder tradeOrder)
		{
			// Needs Start to have been called first; while Broker is null this throws
			// NullReferenceException.
			BrokerTradeOrder brokerTradeOrder = this.Broker.CreateBrokerTradeOrder(tradeOrder);
			this.Broker.PlaceOrder(brokerTradeOrder);
		}
		
		public virtual void OnOrderStatusChanged(BrokerTradeOrder order)
		{
			// The default handling only reports the status text; overrides can react to status
			// changes in other ways.
			this.OnMessage("Order status: "+order.StatusString);
		}
		
		private void Broker_OrderStatusChanged(BrokerTradeOrder order)
		{
			this.OnOrderStatusChanged(order);
		}
		
		public event ErrorEventHandler Error;
		
		public void OnError(string errorDescription)
		{
			if (this.Error != null)
				this.Error(this, new ErrorEventArgs(errorDescription));
		}
		
		public event MessageEventHandler Message;
		
		public void OnMessage(string message)
		{
			if (this.Message != null)
				this.Message(this, new MessageEventArgs(message));
		}
	}
}
