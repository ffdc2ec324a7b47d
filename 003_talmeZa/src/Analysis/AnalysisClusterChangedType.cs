namespace talmeZa.Analysis
{
	/// <summary>
	/// Named bar counts for AnalysisClusterChangedEventArgs: how far a change moves the view.
	/// </summary>
	public static class AnalysisClusterChangedType
	{
		/// <summary>
		/// A new bar has started, so the view moves on by one bar.
		/// </summary>
		public const int SwitchForwardOnePosition = 1;
	}
}
