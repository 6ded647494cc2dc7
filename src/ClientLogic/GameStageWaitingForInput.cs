/*
 * Idle stage: clicking any unit opens GameStageUnitSelected for it, whichever commander owns it.
 */
using Common;
using JetBrains.Annotations;
using UnityEngine;

namespace ClientLogic
{
    class GameStageWaitingForInput : GameStage
    {
        public GameStageWaitingForInput(CellGrid cellGrid) : base(cellGrid)
        {
        }

        public override void OnUnitClicked(Unit unit)
        {
            this._cellGrid.GameStage = new GameStageUnitSelected(this._cellGrid, unit);
        }
    }
}
