namespace talmeZa.Trading.TradeOrders
{
	public enum TradeOrderType
	{
		/// <summary>
		/// Historical is 0, and the other members are numbered after it.
		/// </summary>
		Historical = 0,

		AtMarket,
		NextBarAtMarket,

		AtLimit,
		NextBarAtLimit,

		AtStop,
		NextBarAtStop,
		
		AtOpen,
		AtOpenLimit,
		AtOpenStop,
		
		NextBarAtOpen,
		NextBarAtOpenOfNextBarLimit,
		NextBarAtOpenOfNextBarStop,

		// Currently lmplemented for Real-time NinjaTrader only and works only if _backTesting = false
		OnClose,
		/// <summary>
		/// The last member, so adding it changed no existing values.
		/// </summary>
		CloseBeforePositionReverse
	}
}
