/*
 * Previews a move before it is committed: on entry the selected unit is shown at the chosen cell
 * with its movement range and the attack range it would have from there, and clicks inside the
 * range shift the preview to another cell. Clicking the same unit again commits the move to the
 * previewed cell and collects any boxes there, while clicking outside the range or on another unit
 * sends the unit back to its starting cell. That starting cell is captured in OnStateEnter before
 * any preview move, and every refresh rebuilds the attack cells from scratch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using JetBrains.Annotations;
using UnityEngine;

namespace ClientLogic
{
    public class GameStageUnitPreMove : GameStage
    {
        #region 成员变量

        private Unit unit; //do not use unit.Cell, since is has been lost. 

        private List<Cell> pathsInRange; //可攻击矩阵,用于判定选中合法

        private Cell moveCell;

        //当前指挥官可攻击范围
        Dictionary<int, List<Cell>> attackableCellDic;

        /// <summary>
        /// Cell the unit stood on when the stage was entered; Back2OrginCell returns the unit here
        /// when the preview is dropped.
        /// </summary>
        private Cell unitCell;

        #endregion

        #region 构造函数 析构函数
        public GameStageUnitPreMove(CellGrid cellGrid, Unit unit, List<Cell> pathsInRange, Cell moveCell)
            : base(cellGrid)
        {
            this.unit = unit;
            this.pathsInRange = pathsInRange;
            this.moveCell = moveCell;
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

            // pathsInRange is recomputed in OnStateEnter, so this test uses the unit's freshly
            // computed destinations rather than the list given to the constructor, unless the unit
            // had no action points.
            if (!pathsInRange.Contains(cell))
            {
                //We are clicking outside of the unit's movement range, re-select unit
                //移动范围外点击预移动单位——取消预移动，转为等待指示状态
                Back2OrginCell();
                this._cellGrid.GameStage = new GameStageWaitingForInput(this._cellGrid);
                return;
            }

            moveCell = cell;
            MoveToPreCell();
        }

        public override void OnUnitClicked(Unit unit)
        {
            if (unit.IsMoving)
            {
                return;
            }
            if (unit.IsTheSameUnit(this.unit) && unit.CommanderNumber == _cellGrid.CurrentPlayerNumber)
            {
                //We are clicking the unit we selected, so the player wants to move it
                //We go to the unit move state which will cause the unit to move
                //Prerequisite for this is it to come to a halt (otherwise we can produce
                //inconsistent state which will soon crash the game).
                this._cellGrid.GameStage = new GameStageUnitMove(this._cellGrid, this.unit);
                // The true flag and empty path set this apart from the preview Move calls;
                // afterwards the box count on moveCell is added to the grid total and CostBox is
                // called on that cell.
                this.unit.Move(moveCell,new List<Cell>() ,true);
                var boxNum = moveCell.GetBoxNum();
                if (boxNum > 0)
                {
                    LogUtils.DebugPrintf("捡到箱子数量" + boxNum, PrintfColor.Blue);
                }
                _cellGrid.BoxNum += boxNum;
                moveCell.CostBox();
            }
            else
            {
                //Reset billboard, as we are dropping the unit we are currently modifying
                //取消预移动，选中移动范围内的其他单位
                Back2OrginCell();
                this._cellGrid.GameStage = new GameStageUnitSelected(this._cellGrid, unit);
            }
        }

        #endregion

        #region GameState methods
        public override void OnStateEnter()
        {
            base.OnStateEnter();

            this.unit.OnUnitSelected();

            // Captured before MoveToPreCell runs the preview Move, so Back2OrginCell can return
            // the unit to the cell it started from.
            unitCell = unit.Cell;

            if (unit.ActionPoints <= 0)
            {
                //we already did all possible actions, so there is no choice to be done here...
                return;
            }

            //计算移动范围
            pathsInRange = unit.GetAvailableDestinations(_cellGrid.MapCellContainer);

            // attackableCellDic is still empty on entry, so this draws only the movement range;
            // attack marks for the previewed cell come from RefreshAttackableCell inside
            // MoveToPreCell.
            DistributeTogather();

            MoveToPreCell();
        }

        //Clean up our mess
        public override void OnStateExit()
        {
            unit.OnUnitDeselected();
            foreach (Cell c in _cellGrid.Cells)
            {
                c.UnMark();
            }
        }
        #endregion

        private void CalcAttackableCell()
        {
            // Cleared because this runs on every preview refresh; without it the Union below would
            // keep cells from earlier preview positions.
            attackableCellDic.Clear();

            //计算可攻击矩阵
            var hexagon = unit.Cell as BattleHexagon;
            foreach (var equipMent in unit.Role.myEquipMents.Values)
            {
                if (!equipMent.Equip.EquipTemplate.IsAttackEquip())
                {
                    continue;
                }
                // Ammo decides which kind counts: with ammo, EquipMent attack items are used and
                // EquipSkill ones skipped; with none, the reverse. Other main types pass both
                // checks.
                if (unit.AmmoCount <= 0 && equipMent.Equip.EquipTemplate.MainType == (int)ItemMainType.EquipMent)
                {
                    continue;
                }
                if (unit.AmmoCount > 0 && equipMent.Equip.EquipTemplate.MainType == (int)ItemMainType.EquipSkill)
                {
                    continue;
                }
                var cells = _cellGrid.MapCellContainer.GetAttackCells(hexagon, equipMent);
                // Entries are grouped by RangeIcon, the icon index later passed to
                // MarkAsAttackable; two items sharing icon 1 with cells {A,B} and {B,C} give key 1
                // the union {A,B,C}.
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
            // Every cell is cleared first so marks from the previous preview position vanish
            // before the new ranges are drawn.
            foreach (Cell c in _cellGrid.Cells)
            {
                c.UnMark();
            }

            foreach (Cell c in pathsInRange)
            {
                c.MarkAsReachable(); //标记移动范围
            }


            // Attack icons are drawn after the reachable colouring, so a cell in both sets carries
            // both.
            foreach (KeyValuePair<int, List<Cell>> dic in attackableCellDic)
            {
                foreach (Cell c in dic.Value)
                {
                    c.MarkAsAttackable(dic.Key); //标记可攻击范围
                }
            }
        }

        void MoveToPreCell()
        {
            // Without a chosen cell there is nothing to preview, and the attack range is not
            // refreshed.
            if (moveCell == null)
            {
                return;
            }

            //寻路
            List<Cell> path = unit.FindPath(_cellGrid.MapCellContainer, moveCell, 100, unit.Role.MoveType);

            //预移动
            unit.Move(moveCell, path, false, false, false);

            // The attack range is rebuilt after the preview Move, from unit.Cell as it then
            // stands.
            RefreshAttackableCell();
        }

        void Back2OrginCell()
        {
            //预移动，回到原始位置，不移除起点
            unit.Move(unitCell, new List<Cell>(), false, true);
        }

        void RefreshAttackableCell()
        {
            CalcAttackableCell();
            DistributeTogather();
        }
    }
}
