/*
 * Values run 1 to 4, so zero matches no member; each member carries a long EnumName and a short
 * EnumShortName string.
 */
using melretix.Reflection;

namespace talmeZa.Trading
{
	public enum BrokerTradeOrderType
	{
		[EnumName("Market")]
		[EnumShortName("MKT")]
		Market = 1,
		[EnumName("Limit")]
		[EnumShortName("LMT")]
		Limit = 2,
		[EnumName("Stop")]
		[EnumShortName("STP")]
		Stop = 3,
		[EnumName("Stop-Limit")]
		[EnumShortName("STP LMT")]
		StopLimit = 4,
	}
}
