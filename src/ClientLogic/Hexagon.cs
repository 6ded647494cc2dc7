/*
 * A hex cell. Its offset coordinates (column x, row y, laid out as HexGridType says) give cube
 * coordinates (x + y + z = 0), from which distance, neighbours and the six straight lines follow.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ClientLogic
{
    public abstract class Hexagon : Cell
    {
        public HexGridType HexGridType;

        public Vector3 CubeCoord
        {
            get
            {
                int col = (int)OffsetCoord.x;
                int row = (int)OffsetCoord.y;
                int x, z;
                switch (HexGridType)
                {
                    case HexGridType.even_q:
                        x = col;
                        z = row - (col + (col & 1)) / 2;
                        break;
                    case HexGridType.odd_q:
                        x = col;
                        z = row - (col - (col & 1)) / 2;
                        break;
                    case HexGridType.even_r:
                        x = col - (row + (row & 1)) / 2;
                        z = row;
                        break;
                    default:
                        x = col - (row - (row & 1)) / 2;
                        z = row;
                        break;
                }
                return new Vector3(x, -x - z, z);
            }
        }

        public override int GetDistance(Cell other)
        {
            Vector3 d = CubeCoord - ((Hexagon)other).CubeCoord;
            return (int)(Math.Abs(d.x) + Math.Abs(d.y) + Math.Abs(d.z)) / 2;
        }

        public override List<Cell> GetNeighbours(List<Cell> cells)
        {
            return cells.FindAll(c => GetDistance(c) == 1);
        }

        // On one of the six straight lines from this cell: one cube component stays the same.
        public override bool IsInLineRange(Cell cell, int range)
        {
            Vector3 d = CubeCoord - ((Hexagon)cell).CubeCoord;
            int distance = GetDistance(cell);
            return distance > 0 && distance <= range && (d.x == 0 || d.y == 0 || d.z == 0);
        }
    }
}
