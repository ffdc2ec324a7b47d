namespace melretix.Threading
{
	/// <summary>
	/// A unit of work run by a resource; the work-item event args carry it.
	/// </summary>
	public interface IWorkItem
	{
	}
}
