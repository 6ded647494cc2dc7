/*
 * Clears every cell's highlight when the computer's turn begins, so no leftover reachable or
 * attackable markings stay on the grid.
 */
using Common;
using UnityEngine;

namespace ClientLogic
{
    public class GameStageAiTurn : GameStage
    {
        public GameStageAiTurn(CellGrid cellGrid) : base(cellGrid)
        {
        }

        public override void OnStateEnter()
        {
            base.OnStateEnter();
            foreach (var c in _cellGrid.Cells)
            {
                c.UnMark();
            }
        }
    }
}
