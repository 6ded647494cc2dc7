/*
 * Handles a selected unit: on entry it resolves the play mode, then either hands straight over to
 * target selection in FullAuto or marks the unit's movement range, its attack range and the
 * enemies it can already hit. The ranges are drawn together or, when the client setting asks for
 * it, alternated by a coroutine that runs until the stage exits. A click on a free cell in range
 * then moves the unit at once, opens the move preview, or goes to target selection, depending on
 * the resolved mode and the double-confirm setting. Exit stops the coroutine, restores marked
 * enemies and unmarks every cell.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Common;
using JetBrains.Annotations;
using UnityEngine;

namespace ClientLogic
{
    public class GameStageUnitSelected : GameStage
    {
        #region 成员变量

        private Unit unit; //do not use unit.Cell, since is has been lost. 

        private List<Cell> pathsInRange; //可攻击矩阵,用于判定选中合法

        //当前指挥官可见的范围内敌方单位
        private List<Unit> unitsInRange;

        //本回合可以攻击的格子,对应unitsInRange，用于回撤恢复
        private List<Cell> attackableInRange;

        /// <summary>
        /// Attack cells keyed by RangeIcon, filled once on entry and read by both display modes.
        /// </summary>
        Dictionary<int,List<Cell>> attackableCellDic;

        private Cell _unitCell;

        /// <summary>
        /// Alternating-display coroutine; it stays null when the ranges are drawn together, which
        /// is why exit checks it before stopping.
        /// </summary>
        private Coroutine aniCoroutine;

        #endregion

        #region 构造函数 析构函数
        public GameStageUnitSelected(CellGrid cellGrid, Unit unit)
            : base(cellGrid)
        {
            this.unit = unit;
            this.pathsInRange = new List<Cell>();
            this.unitsInRange = new List<Unit>();
            this.attackableInRange = new List<Cell>();
            attackableCellDic = new Dictionary<int, List<Cell>>();
        }

        #endregion

        #region 输入处理

        public override void OnCellClicked(Cell cell)
        {
            if (this.unit.IsMoving)
            {
                return;
            }

            if (unit.CommanderNumber != _cellGrid.CurrentPlayerNumber)
            {
                //非当前玩家移动的角色——转为等待指示状态
                this._cellGrid.GameStage = new GameStageWaitingForInput(this._cellGrid);
                return;
            }

            // Taken cells are refused before the range test, so a legal destination must be both
            // free and in pathsInRange.
            if (cell.IsTaken)
            {
                //不允许超载选择
                this._cellGrid.GameStage = new GameStageWaitingForInput(this._cellGrid);
                return;
            }

            if (!pathsInRange.Contains(cell))
            {
                //We are clicking outside of the unit's movement range, re-select unit
                //移动范围外点击——转为等待指示状态
                this._cellGrid.GameStage = new GameStageWaitingForInput(this._cellGrid);
                return;
            }

            //get path to selected destination
            //寻路
            List<Cell> p = unit.FindPath(_cellGrid.MapCellContainer, cell, 0, unit.Role.MoveType);

            // The client setting wins unless it is Auto, in which case this round's mode applies;
            // e.g. setting HalfAuto gives HalfAuto whatever the round mode, while setting Auto
            // with round mode FullAuto gives FullAuto.
            PlayMode playMode = _cellGrid.ThisRoundMode;
            if (DataManager.getInstance().ClientSeting.PlayMode != PlayMode.Auto)
            {
                playMode = DataManager.getInstance().ClientSeting.PlayMode;
            }

            if (playMode == PlayMode.HalfAuto)
            {
                // With double confirm on, the move is only previewed; otherwise it is committed at
                // once and falls through to the box pickup below.
                if (DataManager.getInstance().ClientSeting.IsDoubleConfirm())
                {
                    _cellGrid.GameStage = new GameStageUnitPreMove(this._cellGrid, unit, pathsInRange, cell);
                    return;
                }
                else
                {
                    this._cellGrid.GameStage = new GameStageUnitMove(this._cellGrid, this.unit);
                    this.unit.Move(cell, p, true);
                }
            }
            else
            {
                // Any mode other than HalfAuto leaves the rest to target selection, which also
                // receives the clicked cell.
                this._cellGrid.GameStage = new GameStageSelectAttackTarget(this._cellGrid, unit, pathsInRange, cell);
                return;
            }

            // Only the move made here picks up boxes; the preview stages pick them up when they commit.
            var boxNum = cell.GetBoxNum();
            if (boxNum > 0)
            {
                LogUtils.DebugPrintf("捡到箱子数量" + boxNum, PrintfColor.Blue);
            }
            _cellGrid.BoxNum += boxNum;
            cell.CostBox();
        }

        public override void OnUnitClicked(Unit unit)
        {
            if (unit.IsMoving)
            {
                return;
            }
            //Check if we are clicking the same unit, which we selected before
            //本移动单位已选中，点击后进行移动？
            if (unit.IsTheSameUnit(this.unit) && unit.CommanderNumber == _cellGrid.CurrentPlayerNumber && unit.ActionPoints > 0)
            {
                //We are clicking the unit we selected, so the player wants to move it
                //We go to the unit move state which will cause the unit to move
                //Prerequisite for this is it to come to a halt (otherwise we can produce
                //inconsistent state which will soon crash the game).
                this._cellGrid.GameStage = new GameStageUnitMove(this._cellGrid, this.unit);
                // Reached only for the same unit of the current commander with action points left;
                // the committing Move targets the cell it already stands on with an empty path, so
                // it acts without changing position. Any other click, including on this unit with
                // no points, rebuilds selection for the clicked unit.
                this.unit.Move(unit.Cell, new List<Cell>(), true);
            }
            else
            {
                this._cellGrid.GameStage = new GameStageUnitSelected(this._cellGrid, unit);
            }
        }

        #endregion

        #region GameState methods
        public override void OnStateEnter()
        {
            base.OnStateEnter();

            this.unit.OnUnitSelected();

            _unitCell = unit.Cell;

            // With no action points the unit is only shown as selected: no ranges are computed and
            // pathsInRange stays empty, so any free-cell click falls back to waiting.
            if (unit.ActionPoints <= 0)
            {
                //we already did all possible actions, so there is no choice to be done here...
                return;
            }

            PlayMode playMode = _cellGrid.ThisRoundMode;
            if (DataManager.getInstance().ClientSeting.PlayMode != PlayMode.Auto)
            {
                playMode = DataManager.getInstance().ClientSeting.PlayMode;
            }
            // FullAuto skips range display and passes the still-empty pathsInRange together with
            // the unit's own cell.
            if (playMode == PlayMode.FullAuto)
            {
                _cellGrid.GameStage = new GameStageSelectAttackTarget(_cellGrid, unit, pathsInRange, unit.Cell);

                return;
            }

            //计算移动范围
            pathsInRange = unit.GetAvailableDestinations(_cellGrid.MapCellContainer);

            CalcAttackableCell();

            // The setting chooses between alternating the two ranges and drawing them at once.
            if (DataManager.getInstance().ClientSeting.IsSwitchType())
            {
                DistributeInTurn();
            }
            else
            {
                DistributeTogather();
            }

            //获取可见可攻击范围
            foreach (Unit u in _cellGrid.Units)
            {
                if (u.CommanderNumber.Equals(unit.CommanderNumber))
                {
                    continue;
                }

                // Attackability is checked from the unit's current cell with the role's attack
                // range, not from any reachable cell.
                if (unit.IsUnitAttackable(u, unit.Cell, unit.Role.GetAttackRange()))
                {
                    // mark enemies in range
                    u.SetState(new UnitStateMarkedAsReachableEnemy(u));
                    // Each enemy switched to the reachable-enemy state is recorded so OnStateExit
                    // can set it back to normal.
                    unitsInRange.Add(u);
                }
            }

            // The unit is finished only when no neighbouring cell's MovementCost fits its
            // MovementPoints and no enemy is in range; e.g. 2 movement points, neighbours costing
            // 3 and no enemies marks it finished. Only direct neighbours are tested here.
            if (_unitCell.GetNeighbours(_cellGrid.Cells).FindAll(c => c.MovementCost <= unit.MovementPoints).Count == 0
                && unitsInRange.Count == 0)
            {
                //如果不能移动、也不能攻击,直接行动完成，进入完成阶段。
                unit.SetState(new UnitStateMarkedAsFinished(unit));
            }
        }

        //Clean up our mess
        public override void OnStateExit()
        {
            this.unit.OnUnitDeselected();
            if (aniCoroutine != null)
            {
                CoroutineService.getInstance().Stop(aniCoroutine);
            }

            //Mark the reachable enemy units as normal again
            foreach (Unit u in this.unitsInRange)
            {
                if (u == null)
                {
                    continue;
                }
                u.SetState(new UnitStateNormal(u));
            }

            foreach (Cell c in _cellGrid.Cells)
            {
                c.UnMark();
            }

            foreach (Cell c in this.attackableInRange)
            {
                c.UnMark();
            }

        }

        #endregion

        /// <summary>
        /// Called only from OnStateEnter, so attackableCellDic starts empty from the constructor
        /// and needs no clearing.
        /// </summary>
        private void CalcAttackableCell()
        {
            //计算可攻击矩阵
            var hexagon = unit.Cell as BattleHexagon;
            foreach (var equipMent in unit.Role.myEquipMents.Values)
            {
                if (!equipMent.Equip.EquipTemplate.IsAttackEquip())
                {
                    continue;
                }
                // With ammo, EquipSkill attack items are skipped; with none, EquipMent ones are,
                // so only one of the two kinds contributes at a time, while other main types pass
                // both checks.
                if (unit.AmmoCount <= 0 && equipMent.Equip.EquipTemplate.MainType == (int)ItemMainType.EquipMent)
                {
                    continue;
                }
                if (unit.AmmoCount > 0 && equipMent.Equip.EquipTemplate.MainType == (int)ItemMainType.EquipSkill)
                {
                    continue;
                }
                var cells = _cellGrid.MapCellContainer.GetAttackCells(hexagon, equipMent);
                // Items sharing a RangeIcon merge by Union, which drops repeated cells.
                if (attackableCellDic.ContainsKey(equipMent.Equip.RangeIcon))
                {
                    attackableCellDic[equipMent.Equip.RangeIcon] = attackableCellDic[equipMent.Equip.RangeIcon].Union(cells).ToList();
                }
                else
                {
                    attackableCellDic[equipMent.Equip.RangeIcon] = cells;
                }
            }
        }

        private void DistributeTogather()
        {
            // Both layers are drawn at once; on BattleHexagon cells the reachable colour and the
            // attack icon are separate visuals, so a cell in both sets shows both.
            foreach (Cell c in pathsInRange)
            {
                c.MarkAsReachable(); //标记移动范围
            }

            foreach (KeyValuePair<int,List<Cell>> dic in attackableCellDic)
            {
                foreach (Cell c in dic.Value)
                {
                    c.MarkAsAttackable(dic.Key); //标记可攻击范围
                }
            }
        }

        private void DistributeInTurn()
        {
            aniCoroutine = CoroutineService.getInstance().Start(ShowPathAndAttackableInTurn());
        }

        private IEnumerator ShowPathAndAttackableInTurn()
        {
            // Interval in milliseconds, as passed to WaitForMilliseconds; a full cycle takes twice
            // this, e.g. 500 gives 0.5 s of movement range then 0.5 s of attack range.
            int switchTime = DataManager.getInstance().ClientSeting.moving_area_switch_interval;
            // Never ends by itself; OnStateExit stops it through aniCoroutine.
            while (true)
            {

                // UnMark clears both a cell's colour and its attack icons, so each phase first
                // wipes the other layer and only one range is visible at a time.
                foreach (KeyValuePair<int, List<Cell>> dic in attackableCellDic)
                {
                    foreach (Cell c in dic.Value)
                    {
                        c.UnMark(); //取消标记攻击范围
                    }
                }

                foreach (Cell c in pathsInRange)
                {
                    c.MarkAsReachable(); //标记移动范围
                }

                yield return new WaitForMilliseconds(switchTime);
                
                foreach (Cell c in pathsInRange)
                {
                    c.UnMark(); //取消标记移动范围
                }

                foreach (KeyValuePair<int, List<Cell>> dic in attackableCellDic)
                {
                    foreach (Cell c in dic.Value)
                    {
                        c.MarkAsAttackable(dic.Key); //标记可攻击范围
                    }
                }

                yield return new WaitForMilliseconds(switchTime);
            }
        }

    }
}
