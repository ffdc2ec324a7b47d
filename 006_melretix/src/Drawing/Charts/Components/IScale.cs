namespace melretix.Drawing.Charts.Components
{
	/// <summary>
	/// How a graph takes its Y range, and the range used when the user fixes it (UserDefined).
	/// </summary>
	public interface IScale
	{
		ScaleTypes ScaleType { get; set; }
		double MaxYScale { get; set; }
		double MinYScale { get; set; }
	}
}
