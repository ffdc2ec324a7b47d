/*
 * Pairs separate horizontal and vertical scale factors as a value type.
 */
namespace melretix.Drawing.Charts
{
	public struct Scale
	{
		public double XScale;
		public double YScale;

		public Scale(double xScale, double yScale)
		{
			XScale = xScale;
			YScale = yScale;
		}
	}
}
