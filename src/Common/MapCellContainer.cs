/*
 * Range queries over the battle map's cells: cells within a distance, the cells a piece of
 * equipment can hit, and the cells a unit can reach with its movement points.
 */
using System.Collections.Generic;
using ClientLogic;

namespace Common
{
    public class MapCellContainer
    {
        private List<Cell> cells;

        public MapCellContainer(List<Cell> cells)
        {
            this.cells = cells;
        }

        public List<Cell> GetAllCircleRangeCells(Cell center, int range)
        {
            return cells.FindAll(c => center.GetDistance(c) <= range);
        }

        /// <summary>
        /// As Unit.IsUnitAttackable: circle types hit from the minimum to the maximum range, the
        /// other types along the six lines up to the maximum range.
        /// </summary>
        public List<Cell> GetAttackCells(BattleHexagon hex, EquipMent equipMent)
        {
            int rangeMin = equipMent.GetEquipRangeMin();
            int rangeMax = equipMent.GetEquipRangeMax();
            AttackType attackType = equipMent.Equip.GetAttackType();
            if (attackType == AttackType.Circle || attackType == AttackType.CircleAOE)
            {
                return cells.FindAll(c => hex.GetDistance(c) >= rangeMin && hex.GetDistance(c) <= rangeMax);
            }
            return cells.FindAll(c => hex.IsInLineRange(c, rangeMax));
        }

        /// <summary>
        /// The centre and every cell reachable from it through cells whose ground suits moveType,
        /// the MovementCost of the cells entered adding up to at most movePoint, and the cells of
        /// other ground at their edge, which Unit.GetGraphEdges then makes costly to leave.
        /// </summary>
        public List<Cell> GetCircleRangeCells(Cell center, int movePoint, MoveType moveType)
        {
            Dictionary<Cell, int> cost = new Dictionary<Cell, int>();
            IPriorityQueue<Cell> frontier = new HeapPriorityQueue<Cell>();
            cost[center] = 0;
            frontier.Enqueue(center, 0);
            while (frontier.Count > 0)
            {
                Cell current = frontier.Dequeue();
                foreach (Cell next in current.GetNeighbours(cells))
                {
                    int nextCost = cost[current] + next.MovementCost;
                    int known;
                    if (nextCost > movePoint || (cost.TryGetValue(next, out known) && known <= nextCost))
                    {
                        continue;
                    }
                    cost[next] = nextCost;
                    if (CanEnter(next, moveType))
                    {
                        frontier.Enqueue(next, nextCost);
                    }
                }
            }
            return new List<Cell>(cost.Keys);
        }

        // The ground rule of Unit.IsCellTraversable, without occupancy.
        private static bool CanEnter(Cell cell, MoveType moveType)
        {
            BattleHexagon hex = cell as BattleHexagon;
            if (hex == null)
            {
                return false;
            }
            switch (moveType)
            {
                case MoveType.Land:
                    return hex.GroundType == GroundType.Land;
                case MoveType.Sand:
                    return hex.GroundType == GroundType.Sand;
                case MoveType.Water:
                case MoveType.ShallowWater:
                    return hex.GroundType == GroundType.DeepWater || hex.GroundType == GroundType.ShallowWater;
                case MoveType.DeepWater:
                    return hex.GroundType == GroundType.DeepWater;
                default:
                    return true;
            }
        }
    }
}
