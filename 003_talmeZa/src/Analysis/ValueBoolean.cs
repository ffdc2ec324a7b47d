namespace talmeZa.Analysis
{
	/// <summary>
	/// A yes/no flag held in an int, so that Interlocked can set and read it between threads.
	/// </summary>
	internal enum ValueBoolean
	{
		No = 0,
		Yes = 1
	}
}
