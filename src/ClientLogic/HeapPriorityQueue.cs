/*
 * Binary min-heap: Dequeue gives the item of lowest priority, and of equal priorities the one
 * enqueued first.
 */
using System.Collections.Generic;

namespace ClientLogic
{
    public class HeapPriorityQueue<T> : IPriorityQueue<T>
    {
        // Key: priority in the high 32 bits, enqueue order in the low 32 bits.
        private readonly List<KeyValuePair<long, T>> heap = new List<KeyValuePair<long, T>>();
        /// <summary>
        /// Counts enqueues, so that equal priorities are broken in arrival order.
        /// </summary>
        private uint serial;

        public int Count
        {
            get { return heap.Count; }
        }

        public void Enqueue(T item, int priority)
        {
            // Shifting the priority up 32 bits and OR-ing in the non-negative serial orders keys
            // by priority, then by serial, and negative priorities still sort first. Example:
            // priority 3 with serial 5 gives the key 3·2^32 + 5.
            heap.Add(new KeyValuePair<long, T>(((long)priority << 32) | serial++, item));
            int i = heap.Count - 1;
            // Sift up: swap with the parent while the parent's key is larger.
            while (i > 0 && heap[(i - 1) / 2].Key > heap[i].Key)
            {
                Swap(i, (i - 1) / 2);
                i = (i - 1) / 2;
            }
        }

        /// <summary>
        /// Calling this on an empty queue throws from heap[0].
        /// </summary>
        public T Dequeue()
        {
            T item = heap[0].Value;
            // The last entry moves to the root and sinks past any smaller child. With one entry
            // left, the list empties and the loop returns at once.
            heap[0] = heap[heap.Count - 1];
            heap.RemoveAt(heap.Count - 1);
            int i = 0;
            while (true)
            {
                int min = i;
                int left = 2 * i + 1;
                int right = left + 1;
                if (left < heap.Count && heap[left].Key < heap[min].Key)
                {
                    min = left;
                }
                if (right < heap.Count && heap[right].Key < heap[min].Key)
                {
                    min = right;
                }
                if (min == i)
                {
                    return item;
                }
                Swap(i, min);
                i = min;
            }
        }

        private void Swap(int a, int b)
        {
            var tmp = heap[a];
            heap[a] = heap[b];
            heap[b] = tmp;
        }
    }
}
