/*
 * NotTransmitted is 0, so a default-initialized status reads as NotTransmitted.
 */
namespace talmeZa.Trading
{
	public enum BrokerTradeOrderStatus
	{
		NotTransmitted,
		PendingSubmit,
		PendingCancel,
		PreSubmitted,
		Submitted,
		Cancelled,
		Filled,
		Inactive,
		Other,
		Error,
	}
}
