/*
 * Custom is -1, so the default value zero is InitialMargin.
 */
namespace talmeZa.Trading
{
	public enum SimulatedOrderStatisticsType
	{
		Custom = -1,
		InitialMargin,
		MaintenanceMargin,
		EquityWithLoan,
		Commission,
		CommissionCurrency,
	}
}
