namespace melretix.Drawing.Charts
{
	/// <summary>
	/// A point of a chart series. X of a time is its milliseconds since DateTime.MinValue.
	/// </summary>
	public interface IDataPoint
	{
		double X { get; set; }
		double Y { get; set; }
	}
}
