using System.Collections.Generic;

namespace ClientLogic
{
    public interface IPathfinding
    {
        /// <summary>
        /// edges maps each cell to its neighbours and the cost of entering them. The path runs from
        /// the destination back to the first step, without the origin; it is empty when there is none.
        /// </summary>
        List<Cell> FindPath(Dictionary<Cell, Dictionary<Cell, int>> edges, Cell originNode, Cell destinationNode);
    }
}
