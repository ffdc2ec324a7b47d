namespace melretix.Drawing.Charts.Components
{
	/// <summary>
	/// A plot joins its points with a line, or draws each as a bar up from zero.
	/// </summary>
	public enum PlotType
	{
		Line,
		Histogram
	}
}
