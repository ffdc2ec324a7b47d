namespace talmeZa.Analysis
{
	/// <summary>
	/// Specifies the commission or slippage type.
	/// </summary>
	public enum PerTradeOrPerShare
	{
		/// <summary>
		/// Sets whether commission or slippage is charged once per trade or per share or contract.
		/// </summary>
		PerTrade,
		PerShareOrContract,
	}
}
