namespace talmeZa.Data
{	
	/// <summary>
	/// Specifies how volume is calculated for Bars
	/// </summary>
	public enum BarVolumeType
	{
		/// <summary>
		/// Accumulates Bar volume from quotes 
		/// </summary>
		TradeVolume,
		/// <summary>
		/// Each quote is counted as 1
		/// </summary>
		TickCount,
	}
}
