/*
 * Approximates a priority queue with one lock-free FIFO per priority level, with the level count
 * and the mapping taken from the converter.
 */
using System;

namespace melretix.Threading.Collections {
	/// <summary>
	/// Limited Priority Queue. Emulates priority queue with Lock-Free queues
	/// </summary>
	public class LimitedPriorityQueue<T, P> {
		private IPriorityConverter<P> converter;
		private LockFreeQueue<T>[] queueList;
		public LimitedPriorityQueue(IPriorityConverter<P> converter) {
			this.converter = converter;
			this.queueList = new LockFreeQueue<T>[this.converter.PriorityCount];
			for(int i = 0; i < this.queueList.Length; i++) {
				this.queueList[i] = new LockFreeQueue<T>();
			}
		}

		public void Enqueue(T item, P priority) {
			// Convert must return an index from 0 to PriorityCount minus one, or the array access
			// throws IndexOutOfRangeException.
			this.queueList[this.converter.Convert(priority)].Enqueue(item);
		}
		
		public bool Dequeue(out T item) {
			// Scans levels in index order, so index 0 is served first; items within one level stay
			// FIFO.
			foreach(LockFreeQueue<T> queue in queueList) {
				if(queue.Dequeue(out item)) {
					return true;
				}
			}

			item = default(T);
			return false;
		}

		public T Dequeue() {
			T item;
			Dequeue(out item);
			return item;
		}
	}
}
