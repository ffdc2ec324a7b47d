/*
 * Declares one call that sets a BackTestPriceType together with a price value.
 */
using talmeZa.Data;

namespace talmeZa.Analysis.Strategies
{
	public interface IStrategyModifier
	{
		void SetBackTestPrice( BackTestPriceType priceType, double priceValue );
	}
}
