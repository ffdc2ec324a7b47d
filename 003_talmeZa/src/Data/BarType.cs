using System;

namespace talmeZa.Data
{
	public enum BarType
	{
		/// <summary>
		/// Bar Time interval in ticks (price has to be multiplied by 100 i.e. if you need Bar interval 
		/// of 1 tick it will be BarTimeIntervalMultiplier = 100).
		/// Real Time Note: If your instrument has a trading session span longer than configured Data Cache Period (applicable for End Of Day instruments), you 
		/// run charts in REAL-TIME mode and IsRealTimeDataCachingEnabled = false in Configuration then Tick Bars will be created for the current
		/// bar only. So you need to change your instrument Data Cache Period or leave boolean property 
		/// IsRealTimeDataCachingEnabled = true in config file to avoid the issue.
		/// </summary>
		Range,
		/// <summary>
		/// The comment on Range describes tick-based intervals given as a multiplier of 100, the
		/// same scaling that IsInRangeX100 uses.
		/// </summary>
		Tick,
		Volume,
		Second,
		/// <summary>
		/// Members after Range are numbered in order, so inserting a member changes the stored
		/// values of the ones after it.
		/// </summary>
		Intraday,
		Daily,
		Weekly,
		Monthly,		
	}
}
