namespace melretix.Drawing.Charts
{
	/// <summary>
	/// A series of chart points read by index, with its ranges.
	/// </summary>
	public interface IDataSeries
	{
		int Count { get; }
		double GetX(int index);
		double GetY(int index);
		double MaxX { get; }
		double MinX { get; }
		double MaxY { get; }
		double MinY { get; }
	}
}
