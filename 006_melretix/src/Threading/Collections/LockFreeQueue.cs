/*
 * Implements the Michael and Scott lock-free FIFO queue: a singly linked list with a dummy head
 * node. Threads link nodes and move head and tail only through compare-and-swap, retrying when
 * another thread got there first.
 */
namespace melretix.Threading.Collections {
	/// <summary>
	/// LockFree Concurrent Programming - Michael &amp; Scott
	/// </summary>
	public class LockFreeQueue<T> {
		private SingleLinkNode<T> head;
		private SingleLinkNode<T> tail;
		
		public LockFreeQueue() {
			// The dummy node keeps head and tail non-null; an empty queue has head equal to tail
			// with no next node.
			head = new SingleLinkNode<T>();
			tail = head;
		}
		
		public void Enqueue(T item) {
			SingleLinkNode<T> node = null;
			SingleLinkNode<T> next;

			SingleLinkNode<T> nodeToAdd = new SingleLinkNode<T>();
			nodeToAdd.Item = item;

			bool wasEnqueued = false;
			while(!wasEnqueued) {
				node = tail;
				next = node.Next;

				if(tail == node) {
					if(next == null) {
						wasEnqueued = SyncMethods.CAS(ref tail.Next, null, nodeToAdd);
					} else {
						// Tail lags behind a node another thread linked, so this thread helps
						// advance it before retrying.
						SyncMethods.CAS(ref tail, node, next);
					}
				}
			}

			SyncMethods.CAS(ref tail, node, nodeToAdd);
		}

		public bool Dequeue(out T item) {
			item = default(T);
			
			SingleLinkNode<T> node = null;
			bool result = false;
			while(!result) {
				node = head;
				SingleLinkNode<T> localTail = this.tail;
				SingleLinkNode<T> localHead = node.Next;

				if(head == node) {
					// Head equals tail but a next node exists: tail is lagging, so advance it and
					// retry.
					if(node == localTail) {
						if(localHead == null) { // queue is empty
							return false;
						} else {
							SyncMethods.CAS(ref this.tail, localTail, localHead);
						}
					} else {
						item = localHead.Item;
						result = SyncMethods.CAS(ref head, node, localHead);
					}
				}
			}

			return true;
		}
		
		public T Dequeue() {
			T item;
			Dequeue(out item);
			return item;
		}
	}
}
