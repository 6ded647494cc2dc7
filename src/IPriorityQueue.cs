/// <summary>
/// Minimal priority queue contract: items are enqueued with an integer priority and dequeued one at
/// a time.
/// </summary>
public interface IPriorityQueue<T>
{
	int Count { get; }
	void Enqueue(T item, int priority);
	T Dequeue();
}
