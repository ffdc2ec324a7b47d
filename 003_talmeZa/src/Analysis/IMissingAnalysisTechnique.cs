namespace talmeZa.Analysis
{
	/// <summary>
	/// Marks the placeholders that stand in for an analysis technique whose type was not found
	/// when a file was loaded.
	/// </summary>
	public interface IMissingAnalysisTechnique
	{
	}
}
