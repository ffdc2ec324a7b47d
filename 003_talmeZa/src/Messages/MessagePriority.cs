/*
 * Internal two-level priority; TradeAlert is 0 and therefore the default.
 */
namespace talmeZa.Messages
{
	internal enum MessagePriority
	{
		TradeAlert,
		Alert,
	}
}
