namespace melretix.Drawing.Charts.Components
{
	/// <summary>
	/// The mark drawn at each point of a line.
	/// </summary>
	public enum MarkerStyles
	{
		None,
		Square,
		Triangle,
		Rhomb,
		Circle,
		Cross
	}
}
