namespace talmeZa.Analysis.Strategies
{
	/// <summary>
	/// Specifies types of prices used to simulate performance without data
	/// </summary>
	public enum BackTestPriceType
	{
		/// <summary>
		/// A strategy will execute only with real data
		/// </summary>
		None = -1,
		/// <summary>
		/// Simulates performance using Open prices of simulated bars
		/// </summary>
		Open,
		/// <summary>
		/// Simulates performance using High prices of simulated bars
		/// </summary>
		High,
		/// <summary>
		/// Simulates performance using Low prices of simulated bars
		/// </summary>
		Low,
		/// <summary>
		/// Simulates performance using Close prices of simulated bars
		/// </summary>
		Close,
		/// <summary>
		/// Simulates performance using either High or Low prices of simulated bars depending 
		/// on which of the two causes the biggest drawdown.
		/// </summary>
		Drawdown,
	}
}
