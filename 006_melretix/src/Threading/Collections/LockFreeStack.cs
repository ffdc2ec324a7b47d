/*
 * A stack that threads can push to and pop from at the same time, swapping the top with
 * compare-and-swap retries instead of locks.
 */
namespace melretix.Threading.Collections
{
	public class LockFreeStack<T>
	{
		/// <summary>
		/// Sentinel node whose Item is unused; the top item is head.Next, which is null when the
		/// stack is empty.
		/// </summary>
		private SingleLinkNode<T> head;

		public LockFreeStack()
		{
			head = new SingleLinkNode<T>();
		}

		public void Push(T item)
		{
			SingleLinkNode<T> node = new SingleLinkNode<T>();
			node.Item = item;

			do {
				node.Next = head.Next;
			} while (!SyncMethods.CAS<SingleLinkNode<T>>(ref head.Next, node.Next, node));
		}

		public bool Pop(out T item)
		{
			SingleLinkNode<T> node;
			do {
				node = head.Next;
				if (node == null) {
					item = default(T);
					return false;
				}
				// wenn head.Next == node setze head.Next auf node.Next, dann return true
				// sonst return false und do nochmal
			} while (!SyncMethods.CAS<SingleLinkNode<T>>(ref head.Next, node, node.Next));

			item = node.Item;
			return true;
		}

		/// <summary>
		/// Returns default(T) when empty, which cannot be told apart from a stored default value.
		/// </summary>
		public T Pop()
		{
			T item;
			Pop(out item);
			return item;
		}
	}
}
