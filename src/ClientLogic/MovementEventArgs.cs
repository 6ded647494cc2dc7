/*
 * Event argument carriers for combat: a move with its origin, destination and path cells, and an
 * attack with attacker, defender and damage.
 */
using System;
using System.Collections.Generic;

namespace ClientLogic
{
    public class MovementEventArgs : EventArgs
    {
        public Cell OriginCell;
        public Cell DestinationCell;
        public List<Cell> Path;

        public MovementEventArgs(Cell sourceCell, Cell destinationCell, List<Cell> path)
        {
            OriginCell = sourceCell;
            DestinationCell = destinationCell;
            Path = path;
        }
    }

    public class AttackEventArgs : EventArgs
    {
        /// <summary>
        /// May be null; CellGrid treats a destroyed enemy without an attacker as a chain-reaction
        /// kill and splits its experience among allies.
        /// </summary>
        public Unit Attacker;
        public Unit Defender;
        public int Damage;

        public AttackEventArgs(Unit attacker, Unit defender, int damage)
        {
            Attacker = attacker;
            Defender = defender;
            Damage = damage;
        }
    }
}
