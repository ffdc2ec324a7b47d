namespace melretix.Threading.Collections
{
	/// <summary>
	/// Maps a priority value to the index of a queue in LimitedPriorityQueue: 0 is the highest
	/// priority, PriorityCount - 1 the lowest.
	/// </summary>
	public interface IPriorityConverter<P>
	{
		int Convert(P priority);
		int PriorityCount { get; }
	}
}
