namespace talmeZa.Data
{
	/// <summary>
	/// Specifies the value used as Bar price. Default is Close
	/// </summary>
	public enum BarPriceType 
	{
		/// <summary>
		/// The default bar price is Close.
		/// </summary>
		Open,
		High,
		Low,
		Close,
	}
}
