using talmeZa.Data.Collections;

namespace talmeZa.Analysis.Strategies.GraphComponents
{
	/// <summary>
	/// The view of a strategy's bars its graph component draws to: it limits the strategy
	/// context's bars without taking their events or disposing them, since the context owns them.
	/// </summary>
	public class ReadOnlyBarCollectionWithLimiterForStrategyGraphComponent : ReadOnlyBarCollectionWithLimiter
	{
		public ReadOnlyBarCollectionWithLimiterForStrategyGraphComponent(BarCollection underlyingBarCollection, int currentBarLimiter)
			: base(underlyingBarCollection, currentBarLimiter)
		{
		}

		protected override bool NeedToHandleUnderlyingCollectionEvents()
		{
			return false;
		}

		protected override bool NeedToDisposeUnderlyingCollection()
		{
			return false;
		}
	}
}
