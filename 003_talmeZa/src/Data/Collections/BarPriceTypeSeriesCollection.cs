/*
 * Gives indexer access to a BarCollection's DoubleSeries by price type, passing each lookup on to
 * the wrapped collection's GetDoubleSeries.
 */
using talmeZa.Analysis.ValueSeries;

namespace talmeZa.Data.Collections
{
	public class BarPriceTypeSeriesCollection
	{
		private BarCollection _underlying_bars = null;

		public BarPriceTypeSeriesCollection(BarCollection underlyingBars)
		{
			_underlying_bars = underlyingBars;
		}

		public virtual DoubleSeries this[BarPriceType barPriceType]
		{
			get
			{
				return _underlying_bars.GetDoubleSeries(barPriceType);
			}
		}
	}
}
