/*
 * Waits for a committed move to finish, then lets the unit attack without a chosen target. The
 * constructor subscribes to UnitMoved. The handler then either runs Attack with the enemy and
 * friend lists or, if the unit has no action points, marks it finished. Both paths return to
 * GameStageUnitSelected and offer to end the turn once every unit of the same commander is at zero
 * action points. OnStateExit removes the subscription and clears cell marks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Common;

namespace ClientLogic
{
    class GameStageUnitMove:GameStage
    {
        private Unit unit;
        private List<Unit> unitsInRange;
        public GameStageUnitMove(CellGrid cellGrid,Unit unit):base(cellGrid)
        {
            this.unit = unit;
            this.unitsInRange = new List<Unit>();
            // Subscribing here means a Move started right after this stage is set is observed.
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
            // When the player clicks the ship itself to stay in place, its points were zeroed
            // beforehand, so only the else branch runs.
            if (unit.ActionPoints > 0)
            {
                CoroutineService.getInstance().Start(TryAttackEnemy());
            }
            else
            {
                unit.SetState(new UnitStateMarkedAsFinished(unit));
                _cellGrid.GameStage = new GameStageUnitSelected(_cellGrid, unit);
                // Every unit of this commander must be at zero for the end-turn prompt; a single
                // unit with points left suppresses it.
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
                    MessageBoxS.ShowMsg("舰队行动完毕\n是否结束该回合？", () =>
                    {
                        _cellGrid.EndTurn(unit.CommanderNumber);
                    });
                }
            }
        }

        System.Collections.IEnumerator TryAttackEnemy()
        {
            // Enemies are all units with another commander number; friends are everything else,
            // this unit included.
            List<Unit> enemyUnits =
                _cellGrid.Units.FindAll(u => !u.CommanderNumber.Equals(unit.CommanderNumber)).ToList();
            List<Unit> friendUnits = _cellGrid.Units.Except(enemyUnits).ToList();
            // Only the two lists are passed, with no explicit target.
            Coroutine cor = CoroutineService.getInstance().Start(unit.Attack(enemyUnits, friendUnits));
            // The unit's points are spent only after the attack coroutine reports Finished.
            yield return new ConditionWaiter(() => cor.Finished);
            unit.SetState(new UnitStateMarkedAsFinished(unit));
            unit.MovementPoints = 0;
            unit.ActionPoints = 0;
            _cellGrid.GameStage = new GameStageUnitSelected(_cellGrid, unit);

            // This unit was just set to zero, so the check depends on the rest of the fleet.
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
