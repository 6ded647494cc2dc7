/*
 * Runs after the player confirms a move followed by an attack on a chosen enemy. The constructor
 * subscribes to the unit's UnitMoved event. When the move finishes, the handler either starts an
 * attack coroutine against that enemy or, if the unit has no action points, marks it finished.
 * Both paths hand control to GameStageUnitSelected and offer to end the turn once every unit of
 * the same commander is at zero action points. OnStateExit removes the subscription, resets unit
 * states and clears cell marks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using UnityEngine;

namespace ClientLogic
{
    class GameStageAttackUnitMove:GameStage
    {
        private Unit unit;
        private Unit enemyUnit;
        private List<Unit> unitsInRange;

        public GameStageAttackUnitMove(CellGrid cellGrid, Unit unit, Unit enemyUnit) : base(cellGrid)
        {
            this.unit = unit;
            this.enemyUnit = enemyUnit;
            this.unitsInRange = new List<Unit>();
            // Subscribing at construction means a move started right after this stage is set is
            // already observed; OnStateExit removes the handler again.
            this.unit.UnitMoved += OnUnitMoved;
        }

        public override void OnStateEnter()
        {
            base.OnStateEnter();
        }

        public override void OnStateExit()
        {
            unit.UnitMoved -= OnUnitMoved;
            foreach (var u in unitsInRange)
            {
                if (u == null)
                    continue;
                u.SetState(new UnitStateNormal(u));
            }
            foreach (var cell in _cellGrid.Cells)
            {
                cell.UnMark();
            }
        }

        private void OnUnitMoved(object sender, MovementEventArgs arg)
        {
            // With action points left, the attack runs as a coroutine because Unit.Attack is
            // started through CoroutineService. With none left, the move alone ends the unit's
            // action.
            if (unit.ActionPoints > 0)
            {
                CoroutineService.getInstance().Start(TryAttackEnemy());
            }
            else
            {
                unit.SetState(new UnitStateMarkedAsFinished(unit));
                _cellGrid.GameStage = new GameStageUnitSelected(_cellGrid, unit);
                // The fleet is every unit with the same commander number. The prompt appears only
                // when all of them are at 0: three ships at 0, 0 and 2 keep it hidden.
                List<Unit> list = _cellGrid.Units.FindAll(u => u.CommanderNumber.Equals(unit.CommanderNumber)).ToList();
                bool allActionPointIs0 = true;
                for (var i = 0; i < list.Count; i++)
                {
                    if (list[i].ActionPoints != 0)
                    {
                        allActionPointIs0 = false;
                        break;
                    }
                }

                if (allActionPointIs0)
                {
                    // The turn ends only if the player confirms this message box.
                    MessageBoxS.ShowMsg("舰队行动完毕\n是否结束该回合？", () =>
                    {
                        _cellGrid.EndTurn(unit.CommanderNumber);
                    });
                }
            }
        }

        System.Collections.IEnumerator TryAttackEnemy()
        {
            // Enemies are all units with another commander number; friends are the rest, this unit
            // included.
            List<Unit> enemyUnits =
                _cellGrid.Units.FindAll(u => !u.CommanderNumber.Equals(unit.CommanderNumber)).ToList();
            List<Unit> friendUnits = _cellGrid.Units.Except(enemyUnits).ToList();
            // The clicked enemy is passed as the explicit target, and the third argument is left
            // null.
            Coroutine cor = CoroutineService.getInstance().Start(unit.Attack(enemyUnits, friendUnits,null, enemyUnit));
            // Points are spent only after the attack coroutine reports Finished.
            yield return new ConditionWaiter(() => cor.Finished);
            unit.SetState(new UnitStateMarkedAsFinished(unit));
            // Zeroing both points stops the unit from moving or acting again this turn, and makes
            // it count as done in the check below.
            unit.MovementPoints = 0;
            unit.ActionPoints = 0;
            _cellGrid.GameStage = new GameStageUnitSelected(_cellGrid, unit);

            // friendUnits contains this unit, which was just set to zero, so the prompt depends on
            // the rest of the fleet.
            bool hasAllUnitMoved = true;
            for (var i = 0; i < friendUnits.Count; i++)
            {
                if (friendUnits[i].ActionPoints != 0)
                {
                    hasAllUnitMoved = false;
                    break;
                }
            }

            if (hasAllUnitMoved)
            {
                MessageBoxS.ShowMsg("舰队行动完毕\n是否结束该回合？", () =>
                {
                    _cellGrid.EndTurn(unit.CommanderNumber);
                });
            }
        }
    }
}
