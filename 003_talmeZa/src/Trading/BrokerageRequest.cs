namespace talmeZa.Trading
{
	/// <summary>
	/// For broker request which GetSetupWindow.DataRequest should return
	/// </summary>
	public class BrokerageRequest
	{
		/// <summary>
		/// Set once in the constructor and read-only afterwards.
		/// </summary>
		private bool _manage_only_platform_trades;

		public BrokerageRequest(bool manageOnlyPlatformTrades)
		{
			// True limits order tracking to trades placed through the platform.
			_manage_only_platform_trades = manageOnlyPlatformTrades;
		}

		/// <summary>
		/// If true BrokerBase part of TraderBase will track only those trades witch were
		/// issued through trading platform. Otherwise BrokerBase part of TraderBase will
		/// track all trades.
		/// </summary>
		public bool ManageOnlyPlatformTrades
		{
			get
			{
				return _manage_only_platform_trades;
			}
		}
	}
}
