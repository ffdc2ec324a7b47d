namespace melretix.Drawing.Charts.Components
{
	/// <summary>
	/// Something that shows on a chart through a graph component: a bar series, an indicator, a
	/// strategy, a drawing tool. Name and Category are the ones its GraphComponentAttribute gives.
	/// </summary>
	public interface IGraphComponent
	{
		GraphComponent GraphComponent { get; }
		string Name { get; }
		string Category { get; }
	}
}
