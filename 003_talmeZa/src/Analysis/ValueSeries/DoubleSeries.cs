/*
 * Provides a double-valued series on top of ValueSeries<double>. A new bar repeats the previous
 * value, plain numbers convert to constant series, and an explicit interface gives direct reads
 * and writes by index.
 */
using talmeZa.Analysis.Internal;
namespace talmeZa.Analysis.ValueSeries
{
	public class DoubleSeries : ValueSeries<double>, IDoubleSeriesModifyValue
	{
		#region Constructors

		public DoubleSeries()
		{
		}

		public DoubleSeries(bool keepValueIntrabar) : base(keepValueIntrabar)
		{
		}

		/// <summary>
		/// Lets a plain number appear where a series is expected, as a constant series.
		/// </summary>
		public static implicit operator DoubleSeries(double value)
		{
			// Allocates a new series on each conversion; an argument of 14.0 becomes a
			// ConstDoubleSeries holding 14.0.
			return new ConstDoubleSeries(value);
		}

		#endregion Constructors

		protected override void AddNewValue()
		{
			int count = List.Count;
			// Starts an empty list at 0.0; otherwise copies the last value, so [1.5, 2.0] grows to
			// [1.5, 2.0, 2.0].
			if (count == 0)
			{
				Add(0.0);
				return;
			}
			List.Add(List[count - 1]);
		}

		#region IDoubleSeriesModifyValue Members

		void IDoubleSeriesModifyValue.SetValue(int index, double value)
		{
			List[index] = value;
		}

		double IDoubleSeriesModifyValue.GetValue(int index)
		{
			return List[index];
		}

		void IDoubleSeriesModifyValue.AddValue(double value)
		{
			base.Add(value);
		}

		#endregion IDoubleSeriesModifyValue Members
	}
}
