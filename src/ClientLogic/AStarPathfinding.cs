/*
 * A* search over a cost graph, with the hex distance to the destination as the estimate.
 */
using System.Collections.Generic;

namespace ClientLogic
{
    /// <summary>
    /// Returns the cells from destinationNode back toward originNode, destination first and origin
    /// left out. The list is empty when the destination is unreachable or equals the origin.
    /// </summary>
    public class AStarPathfinding : IPathfinding
    {
        public List<Cell> FindPath(Dictionary<Cell, Dictionary<Cell, int>> edges, Cell originNode, Cell destinationNode)
        {
            List<Cell> path = new List<Cell>();
            IPriorityQueue<Cell> frontier = new HeapPriorityQueue<Cell>();
            Dictionary<Cell, Cell> cameFrom = new Dictionary<Cell, Cell>();
            Dictionary<Cell, int> costSoFar = new Dictionary<Cell, int>();
            frontier.Enqueue(originNode, 0);
            costSoFar[originNode] = 0;

            while (frontier.Count > 0)
            {
                Cell current = frontier.Dequeue();
                // Stopping here leaves any cells still in the queue unexpanded; the route is then
                // read back from cameFrom.
                if (current.Equals(destinationNode))
                {
                    break;
                }
                Dictionary<Cell, int> neighbours;
                if (!edges.TryGetValue(current, out neighbours))
                {
                    continue;
                }
                foreach (var edge in neighbours)
                {
                    int cost = costSoFar[current] + edge.Value;
                    int known;
                    // A cell reached again at a lower cost is queued once more rather than
                    // reprioritised, so stale entries stay in the heap and are expanded again
                    // later.
                    if (costSoFar.TryGetValue(edge.Key, out known) && known <= cost)
                    {
                        continue;
                    }
                    costSoFar[edge.Key] = cost;
                    cameFrom[edge.Key] = current;
                    frontier.Enqueue(edge.Key, cost + edge.Key.GetDistance(destinationNode));
                }
            }

            if (!cameFrom.ContainsKey(destinationNode))
            {
                return path;
            }
            // Example: with edges A→B→C, searching from A to C gives [C, B].
            for (Cell cell = destinationNode; !cell.Equals(originNode); cell = cameFrom[cell])
            {
                path.Add(cell);
            }
            return path;
        }
    }
}
