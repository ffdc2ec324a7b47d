/*
 * A name-keyed dictionary of trade order statistics that adds nothing to Dictionary; keys use the
 * default string comparison, which is ordinal and case-sensitive.
 */
#region

using System.Collections.Generic;
using talmeZa.Data.Collections;
using talmeZa.Trading.TradeOrders;

#endregion

namespace talmeZa.Trading.TradeOrders.Statistics.Collections
{
	public class TradeOrderNameToTradeOrderStatisticsAssociation : Dictionary<string, TradeOrderStatistics>
	{
	}
}
