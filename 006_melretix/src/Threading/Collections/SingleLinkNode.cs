namespace melretix.Threading.Collections
{
	/// <summary>
	/// A node of the singly linked lists behind LockFreeQueue and LockFreeStack. Next is a field so
	/// that it can be swapped by reference through SyncMethods.CAS.
	/// </summary>
	public class SingleLinkNode<T>
	{
		public SingleLinkNode<T> Next;
		public T Item;
	}
}
