/*
 * Values start at 1, so zero matches no member; each member carries EnumName and EnumShortName
 * strings.
 */
using melretix.Reflection;

namespace talmeZa.Trading
{
	public enum BrokerTradeOrderTimeInForce
	{
		[EnumName("Day")]
		[EnumShortName("DAY")]
		Day = 1,
		[EnumName("Good Till Cancelled")]
		[EnumShortName("GTC")]
		GoodTillCancelled = 2,
	}
}
