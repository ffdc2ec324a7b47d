/*
 * Adds a public AddValue that forwards each value to the base DoubleSeries Add.
 */
namespace talmeZa.Analysis.ValueSeries
{
	public class CustomDoubleSeries : DoubleSeries
	{
		public CustomDoubleSeries()
			: base()
		{
		}

		public void AddValue(double value)
		{
			base.Add(value);
		}
	}
}
