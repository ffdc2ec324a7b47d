/*
 * Builds a small trading panel with a quantity box, Buy and Sell buttons, an order-type combo with
 * a price box, and, when ShowOrderLists is true, lists of pending and filled orders. Buy and Sell
 * ask for confirmation, then create an order through the broker and place it. Assigning Broker
 * subscribes the panel to that broker's events. Those handlers set the triggers bound to the
 * lists, or add filled rows directly.
 */
#region Imports

using System;
using System.Drawing;

using talmeZa.Data.Providers;
using talmeZa.Trading;
using talmeZa.Trading.TradeOrders;
using melretix.Application.InterfaceBuilder;

using MessageBox = talmeZa.UserInterface.MessageBox;
using MessageBoxButtons = talmeZa.UserInterface.MessageBoxButtons;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;
using MouseButtons = System.Windows.Forms.MouseButtons;
using MouseEventHandler = System.Windows.Forms.MouseEventHandler;
using DockStyle = System.Windows.Forms.DockStyle;
using FlowDirection = System.Windows.Forms.FlowDirection;
using DialogResult = talmeZa.UserInterface.DialogResult;

#endregion

namespace talmeZa.Trading
{
	public class SimpleTradingInterface : UserInterface.UserInterface
	{
		#region Open Fields

		/// <summary>
		/// Read once by CreateUserInterface to decide whether the two list views are built. The
		/// event and populate handlers check it again and do nothing when it is false.
		/// </summary>
		public bool ShowOrderLists = true;

		#endregion

		#region Private Fields

		private IBroker _broker;

		private ListView FilledOrdersList;
		private TextBox PriceTextBox;

		/// <summary>
		/// Bound to the quantity text box, with a default of 100. It supplies both the confirmation
		/// text and the order size.
		/// </summary>
		private IntegerValue Quantity = new IntegerValue(100);

		/// <summary>
		/// Set by the broker event handlers. The pending trigger is bound to the pending list view
		/// together with OnPopulatePendingOrders.
		/// </summary>
		private Trigger PopulatePendingOrders = new Trigger();
		private Trigger PopulateFilledOrders = new Trigger();

		/// <summary>
		/// Holds the combo position. Any value other than 0 enables the price box and makes Buy and
		/// Sell create Limit orders at Price.
		/// </summary>
		private IntegerValue OrderType = new IntegerValue(0); // Market, Stop/Limit
		private FloatValue Price = new FloatValue(0);

		/// <summary>
		/// Bound to the pending list view, with -1 for no selection. It is read as a position among
		/// the unfilled orders.
		/// </summary>
		private IntegerValue SelectedPendingOrderIndex = new IntegerValue(-1);

		#endregion

		#region Interface

		public override void CreateUserInterface()
		{
			UseReverseControlsOrder = true;

			// Each Start opens a container and the matching End closes it. Controls added between
			// them go inside that container.
			base.Start(New.FlowLayoutPanel(FlowDirection.LeftToRight, DockStyle.Top));
			{
				Add(New.Label("Quantity:"));
				Add(New.TextBox()[(InputValue)Quantity]);

				Add(New.Button("Buy")[Button.BackColor, Color.Green][new ParameterlessEventHandler(OnBuy)]);
				Add(New.Button("Sell")[Button.BackColor, Color.Red][new ParameterlessEventHandler(OnSell)]);

				// Item order sets the value stored in OrderType, so Market must stay first to
				// match the checks for 0 elsewhere.
				Start(New.ComboBox()[OrderType][new ParameterlessEventHandler(OnOrderTypeChanged)]);
				{
					Add(New.ComboBoxItem("Market"));	// 0
					Add(New.ComboBoxItem("Stop/Limit")); // 1
				}
				End();

				// Kept in a field so update_buttons_state can enable or disable it later.
				PriceTextBox = New.TextBox()[(InputValue)Price];
				Add(PriceTextBox);
			}
			End();

			if (ShowOrderLists)
			{
				// Pending Orders

				Add(New.Label("Pending Orders:")[Label.Dock, DockStyle.Top]);

				Start(New.ListView(100, 200)[ListView.Dock, DockStyle.Top][PopulatePendingOrders][new PopulateListViewEventHandler(OnPopulatePendingOrders)][ListView.MouseClick, new MouseEventHandler(OnPendingOrdersClick)][SelectedPendingOrderIndex]);
				{
					Add(New.Header()["Symbol"]["Exchange"]["Quantity"]);
				}
				End();

				Add(New.Label("Filled Orders:")[Label.Dock, DockStyle.Top]);

				// Kept in a field because the broker handlers add rows to it and clear it
				// directly. It has no populate handler of its own.
				FilledOrdersList = New.ListView(100, 200)[ListView.Dock, DockStyle.Fill][PopulateFilledOrders];

				Start(FilledOrdersList);
				{
					Add(New.Header()["Symbol"]["Exchange"]["Quantity"]);
				}
				End();
			}

			// Starts in Market mode, so the call below leaves the price box disabled. For example,
			// choosing Stop/Limit (1) later enables it.
			OrderType.Value = 0;

			update_buttons_state();
		}

		private void update_buttons_state()
		{
			PriceTextBox.IsEnabled = (OrderType.Value != 0); // i.e. not MarketOrder
		}

		private void OnOrderTypeChanged()
		{
			update_buttons_state();
		}

		#region Pending Orders

		public void OnPendingOrdersClick(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				// The bounds check and the cancel run under the broker lock, so the collection
				// cannot change between them. The selected row is a position among the orders the
				// pending list shows: those not yet filled.
				lock (Broker.Lock)
				{
					System.Collections.Generic.List<BrokerTradeOrder> pending = Broker.ManagedTradeOrders.FindAll(order => order.IsFilled == false);
					if ((int)SelectedPendingOrderIndex >= 0 &&
						(int)SelectedPendingOrderIndex < pending.Count)
					{
						Broker.CancelOrder(pending[(int)SelectedPendingOrderIndex]);
					}
				}
			}
		}

		/// <summary>
		/// With a broker, asks Yes/No, then places a market order for Quantity, or a Limit order at
		/// Price for any other order type. Without a broker, it only shows a message.
		/// </summary>
		public void OnBuy()
		{
			if (Broker != null)
			{
				DialogResult result = MessageBox.Show(string.Format("Buy {0} {1}?", Quantity.Value, Broker.CurrentInstrument.ToString()), "Buy", MessageBoxButtons.YesNo);
				if (result == DialogResult.Yes)
				{
					if ((int)OrderType == 0)	// MarketOrder
					{
						Broker.PlaceOrder(
							_broker.CreateBrokerTradeOrder(Broker.CurrentInstrument, TradeOrderAction.Buy, Quantity.Value));
					}
					else // Stop/Limit Order
					{
						Broker.PlaceOrder(
							_broker.CreateBrokerTradeOrder(Broker.CurrentInstrument, TradeOrderAction.Buy, Price.Value, Quantity.Value, BrokerTradeOrderType.Limit));
					}
				}
			}
			else
			{
				MessageBox.Show(string.Format("Order should be transmitted"));
			}
		}

		/// <summary>
		/// Same flow as OnBuy with the Sell action, except the order is built first and then placed
		/// with a single call.
		/// </summary>
		public void OnSell()
		{
			if (Broker != null)
			{
				DialogResult result = MessageBox.Show(string.Format("Sell {0} {1}?", Quantity.Value, Broker.CurrentInstrument.ToString()), "Sell", MessageBoxButtons.YesNo);
				if (result == DialogResult.Yes)
				{
					BrokerTradeOrder order;
					if ((int)OrderType == 0)	// MarketOrder
					{
						order = _broker.CreateBrokerTradeOrder(Broker.CurrentInstrument, TradeOrderAction.Sell, Quantity.Value);
					}
					else // Stop/Limit Order
					{
						order = _broker.CreateBrokerTradeOrder(Broker.CurrentInstrument, TradeOrderAction.Sell, Price.Value, Quantity.Value, BrokerTradeOrderType.Limit);
					}

					Broker.PlaceOrder(order);
				}
			}
			else
			{
				MessageBox.Show(string.Format("Order should be transmitted"));
			}
		}

		/// <summary>
		/// Rebuilds the list from scratch under the broker lock, one row per unfilled order in
		/// collection order. Row positions therefore match the FindAll filter used in
		/// OnPendingOrdersClick.
		/// </summary>
		private void OnPopulatePendingOrders(ListView listView)
		{
			if (ShowOrderLists)
			{
				listView.Items.Clear();

				if (Broker != null)
				{
					lock (Broker.Lock)
					{
						foreach (BrokerTradeOrder order in Broker.ManagedTradeOrders)
						{
							if (order.IsFilled == false)
							{
								listView.Items.Add(New.ListViewItem(order.Instrument.SymbolName)[order.Instrument.Exchange.Abbreviation][order.Remaining.ToString()]);
							}
						}
					}
				}
			}
		}

		#endregion

		#endregion

		#region Properties

		public IBroker Broker
		{
			get { return _broker; }
			// Detaches from the previous broker before switching, so a replaced broker no longer
			// drives this panel. Assigning null only detaches.
			set
			{
				if (_broker != null)
				{
					_broker.OrderStatusChanged -= new OrderEventHandler(_broker_OrderStatusChanged);
					_broker.ConnectionStateChanged -= new ConnectionStateEventHandler(_broker_ConnectionStateChanged);
					_broker.ManagedTradeOrders.CollectionChanged -= new System.ComponentModel.CollectionChangeEventHandler(ManagedTradeOrders_CollectionChanged);
				}

				_broker = value;

				if (_broker != null)
				{
					_broker.OrderStatusChanged += new OrderEventHandler(_broker_OrderStatusChanged);
					_broker.ConnectionStateChanged += new ConnectionStateEventHandler(_broker_ConnectionStateChanged);
					_broker.ManagedTradeOrders.CollectionChanged += new System.ComponentModel.CollectionChangeEventHandler(ManagedTradeOrders_CollectionChanged);
				}
			}
		}
		#endregion

		#region Events

		/// <summary>
		/// A change to the order collection refreshes only the pending list.
		/// </summary>
		private void ManagedTradeOrders_CollectionChanged(object sender, System.ComponentModel.CollectionChangeEventArgs e)
		{
			if (ShowOrderLists)
			{
				PopulatePendingOrders.Set();
			}
		}
		/// <summary>
		/// Filled rows come only from status events, so a connection change drops them and
		/// refreshes the pending list.
		/// </summary>
		private void _broker_ConnectionStateChanged(object sender, ConnectionStateEventArgs e)
		{
			if (ShowOrderLists)
			{
				FilledOrdersList.Items.Clear();

				PopulatePendingOrders.Set();
			}
		}
		/// <summary>
		/// A Filled status appends a row, and sell quantities show a leading minus, so selling 100
		/// shows "-100". Every status change sets both triggers.
		/// </summary>
		private void _broker_OrderStatusChanged(BrokerTradeOrder order)
		{
			if (ShowOrderLists)
			{
				if (order.Status == BrokerTradeOrderStatus.Filled)
				{
					FilledOrdersList.Items.Add(New.ListViewItem(order.Instrument.SymbolName)[order.Instrument.Exchange.Abbreviation][order.IsSell ? "-" + order.Quantity.ToString() : order.Quantity.ToString()]);
				}

				PopulateFilledOrders.Set();
				PopulatePendingOrders.Set();
			}
		}

		#endregion
	}
}
