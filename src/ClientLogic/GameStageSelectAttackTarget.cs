/*
 * Lets the player preview a selected ship's move and choose what it does at the destination. On
 * entry it computes the reachable cells, marks them and shows the ship at a pending cell. Each
 * click inside the reachable set moves the preview there and recomputes which cells its weapons
 * can hit from that spot. Clicking the ship again commits a plain move, and clicking a valid
 * target commits a move followed by an attack or a repair/resupply, optionally behind a
 * confirmation. Anything else sends the ship back to its start cell. Boxes at a committed
 * destination are added to the grid's BoxNum.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using UnityEngine;

#endregion

namespace ClientLogic
{
    public class GameStageSelectAttackTarget : GameStage
    {
        private Unit unit;
        private List<Cell> pathsInRange;
        /// <summary>
        /// Pending destination. The ship is shown there but the move is committed only when the
        /// player clicks the ship or a target.
        /// </summary>
        private Cell moveCell;
        /// <summary>
        /// Cells each usable weapon can hit from the current position, keyed by the weapon's range
        /// icon so each cell is marked with that icon.
        /// </summary>
        private Dictionary<int, List<Cell>> attackableCellDic;
        /// <summary>
        /// The weapon at PosIndex 0 if present, otherwise the first in the collection. It decides
        /// whether a target must be friend or foe, and which tip is shown.
        /// </summary>
        private EquipMent firstEquipMent;
        /// <summary>
        /// Cell the ship occupied when the stage was entered; Back2OrginCell returns the ship
        /// there.
        /// </summary>
        private Cell unitCell;

        public GameStageSelectAttackTarget(CellGrid cellGrid, Unit unit, List<Cell> pathsInRange, Cell moveCell)
            : base(cellGrid)
        {
            this.unit = unit;

            // Alle Wege, die man mit der unit zurücklegen kann, sprich die erreichbaren Zellen
            this.pathsInRange = pathsInRange;
            this.moveCell = moveCell;
            attackableCellDic = new Dictionary<int, List<Cell>>();
            // Falls back to the first equipment, which is replaced by the one at PosIndex 0 when
            // found. It is null for a ship with no equipment, which makes every target invalid.
            firstEquipMent = unit.Role.myEquipMents.Values.FirstOrDefault();
            foreach (var equipment in unit.Role.myEquipMents.Values)
            {
                if (equipment.PosIndex == 0)
                {
                    firstEquipMent = equipment;
                    break;
                }
            }
        }



        public override void OnCellClicked(Cell cell)
        {
            if (unit.IsMoving) //由于服务器发过来的消息会从视频中间插入模型移动协程，所以导致操作的时候会突然该状态
            {
                return;
            }

            //不是自己的回合，直接返回等待状态
            if (unit.CommanderNumber != _cellGrid.CurrentPlayerNumber)
            {
                _cellGrid.GameStage = new GameStageWaitingForInput(_cellGrid);
                return;
            }
           
            // A click outside the reachable set cancels: the ship returns to its start cell and
            // input goes back to waiting.
            if (!pathsInRange.Contains(cell))
            {
                Back2OrginCell();
                _cellGrid.GameStage = new GameStageWaitingForInput(_cellGrid);
            }
            else
            {
                // A reachable click only moves the preview; nothing is committed yet.
                this.moveCell = cell;
                this.MoveToPreCell();
            }
        }

        public override void OnUnitClicked(Unit unit)
        {
            if (this.unit.IsMoving) //由于服务器发过来的消息会从视频中间插入模型移动协程，所以导致操作的时候会突然该状态
            {
                return;
            }
            //不是自己的回合，直接返回等待状态
            if (this.unit.CommanderNumber != _cellGrid.CurrentPlayerNumber)
            {
                Back2OrginCell();
                _cellGrid.GameStage = new GameStageUnitSelected(_cellGrid, unit);
                return;
            }
           // Clicking the selected ship commits a move with no attack. Both points are zeroed
           // first, so the GameStageUnitMove handler takes its finishing branch.
           if (unit.IsTheSameUnit(this.unit)&&unit.CommanderNumber == _cellGrid.CurrentPlayerNumber)
            {
                unit.MovementPoints = 0;
                unit.ActionPoints = 0;
                // The new stage is set before Move so its constructor has subscribed to UnitMoved
                // before the move starts.
                _cellGrid.GameStage = new GameStageUnitMove(_cellGrid, this.unit);
                this.unit.Move(moveCell, new List<Cell>(), true, false, false);

                // Boxes on the destination are added to the grid's BoxNum, then removed from the
                // cell by CostBox.
                int count= moveCell.GetBoxNum();
                if (count > 0)
                {
                    LogUtils.DebugPrintf("捡到箱子数量" + count, PrintfColor.Blue);
                }
                _cellGrid.BoxNum += count;
                moveCell.CostBox();
            }
            else if (IsFirstEquipTarget(unit) && IsUnitInAttackableRange(unit))
            {
                Action action = () =>
                {
                    // As above, the stage is set before Move so the attack follows the move's
                    // UnitMoved event.
                    _cellGrid.GameStage = new GameStageAttackUnitMove(_cellGrid, this.unit, unit);
                    this.unit.Move(moveCell, new List<Cell>(), true, false, false);
                    int count = moveCell.GetBoxNum();
                    if (count > 0)
                    {
                        LogUtils.DebugPrintf("捡到箱子数量" + count, PrintfColor.Blue);
                    }
                    _cellGrid.BoxNum += count;
                    moveCell.CostBox();
                };
                // With the attackCheck setting at 1, the commit waits for the player to confirm
                // the tip; otherwise it runs at once.
                if (Singleton<DataManager>.getInstance().ClientSeting.attackCheck==1)
                {
                    MessageBoxS.ShowMsg(GetAttackTip(unit), action);
                }
                else
                {
                    action.Invoke();
                }
            }
            else
            {
                // Any other unit cancels the preview and selects that unit instead.
                Back2OrginCell();
                _cellGrid.GameStage = new GameStageUnitSelected(_cellGrid, unit);
            }
        }

        public override void OnStateEnter()
        {
            base.OnStateEnter();
            this.unit.OnUnitSelected();
            this.unitCell = unit.Cell;
            // A ship with no action points is only selected; nothing is marked or previewed.
            if (unit.ActionPoints <= 0)
            {
                return;
            }
            // Reachable cells are recomputed here, replacing the list given to the constructor.
            this.pathsInRange = unit.GetAvailableDestinations(_cellGrid.MapCellContainer);
            this.DistributeTogather();
            // The ship is previewed at the moveCell passed in, and attack cells are computed from
            // there. A null moveCell skips both, leaving only the reachable cells marked.
            this.MoveToPreCell();
        }


        public override void OnStateExit()
        {
            this.unit.OnUnitDeselected();
            foreach (var cell in _cellGrid.Cells)
            {
                cell.UnMark();
            }
        }

   

        /// <summary>
        /// Repair and supply lead weapons accept only the current player's units; any other weapon
        /// accepts only units of other commanders. With no lead weapon, nothing is a valid target.
        /// </summary>
        private bool IsFirstEquipTarget(Unit target)
        {
            if (firstEquipMent == null)
            {
                return false;
            }

            //如果首位攻击是维修船或者补给船，那么攻击目标必须是友军
            if (firstEquipMent.Equip.TypeTemplate.IsService() || firstEquipMent.Equip.TypeTemplate.IsSupply())
            {
                return target.CommanderNumber == _cellGrid.CurrentPlayerNumber;
            }
            else
            {
                return !(target.CommanderNumber == _cellGrid.CurrentPlayerNumber);
            }
         }


        string GetAttackTip(Unit target)
        {
            if (firstEquipMent==null)
            {
                return string.Empty;
            }

            string tip = string.Empty;
            // The estimate is Attack times mount count times shots, truncated: attack 10 with 2
            // mounts and 3 shots gives 60.
            int attack = (int) (firstEquipMent.Equip.Attack*firstEquipMent.EquipNum*firstEquipMent.Equip.Shots);

            if (firstEquipMent.Equip.TypeTemplate.IsService())
            {
                int canUpDateHp = target.MaxHp - target.Hp;
                // Healing is capped at the missing HP: MaxHp 100 and Hp 70 with an estimate of 60
                // shows 30.
                int realUpDateHp = attack > canUpDateHp ? canUpDateHp : attack;
                tip = string.Format("是否为 {0} {1} 恢复{2}点生命？",  target.Role.Name, target.Role.TypeName, realUpDateHp);
            }
            else if (firstEquipMent.Equip.TypeTemplate.IsSupply())
            {
                int canUpDateAmmo = target.Role.Ammo - target.Role.RemainderAmmo;
                // Resupply is capped the same way, at capacity minus remaining ammo.
                int realUpDateAammo = attack > canUpDateAmmo ? canUpDateAmmo : attack;
                tip = string.Format("是否为 {0} {1} 恢复{2}点弹药？", target.Role.Name, target.Role.TypeName, realUpDateAammo);
            }
            else
            {
                //如果单体伤害大于目标单体防御，就能击穿敌人
                if (firstEquipMent.GetEquipDamage() > target.Role.Defend)
                {
                    tip = string.Format("{0} 能够击穿{1}{2}，是否攻击？", firstEquipMent.Equip.EquipTypeName, target.Role.Name,
                        target.Role.TypeName);
                }
                else
                {
                    tip = string.Format("{0} 无法击穿{1}{2}，是否继续攻击？", firstEquipMent.Equip.EquipTypeName, target.Role.Name,
                        target.Role.TypeName);
                }
            }

            return tip;

        }


        /// <summary>
        /// Rebuilds the map from the ship's current cell, so after a preview move it reflects the
        /// new position.
        /// </summary>
        private void CalcAttackableCell()
        {
            attackableCellDic.Clear();
            if (firstEquipMent == null)
            {
                return;
            }

            BattleHexagon hexagon = unit.Cell as BattleHexagon;
            foreach (var equipment in unit.Role.myEquipMents.Values)
            {
                var equip = equipment.Equip;

                // Equipment that is not attack equipment adds no range.
                if (!equipment.Equip.EquipTemplate.IsAttackEquip())
                {
                    continue;
                }

                // MainType 1 equipment is skipped when the ship has no ammo, and MainType 2
                // equipment is used only once ammo has run out.
                if(unit.AmmoCount <= 0 && equipment.Equip.EquipTemplate.MainType == 1)
                {
                   continue;
                }
                if (unit.AmmoCount > 0 && equipment.Equip.EquipTemplate.MainType == 2)
                {
                    continue;
                }


                List<Cell> cells = _cellGrid.MapCellContainer.GetAttackCells(hexagon, equipment);

                // Weapons that share a range icon have their cells merged with Union, which drops
                // duplicates.
                if (attackableCellDic.ContainsKey(equip.RangeIcon))
                {
                    attackableCellDic[equip.RangeIcon] = attackableCellDic[equip.RangeIcon].Union(cells).ToList();

                }
                else
                {

                    attackableCellDic[equip.RangeIcon] = cells;
                }
            }
        }


        /// <summary>
        /// Repaints the grid: every mark is cleared, reachable cells are marked, then attackable
        /// cells are marked after them with their range icon.
        /// </summary>
        void DistributeTogather()
        {
            foreach (var cell in _cellGrid.Cells)
            {
                cell.UnMark();
            }
            foreach (var cell in this.pathsInRange)
            {
                cell.MarkAsReachable();
            }
            foreach (var kv in attackableCellDic)
            {
                foreach (var cell in kv.Value)
                {
                    cell.MarkAsAttackable(kv.Key);
                }
              
            }
        }

        bool IsUnitInAttackableRange(Unit target)
        {
            foreach (var kv in attackableCellDic)
            {
                foreach (var cell in kv.Value)
                {
                    // Distance 0 means the target stands on that very cell.
                    if (target.Cell.GetDistance(cell) == 0)
                        return true;
                }
              
            }
            return false;
        }

        void MoveToPreCell()
        {
            if (moveCell == null)
            {
                return;
            }
            // The path search uses a limit of 100 and the ship's move type. Move is called with
            // false as its first flag here, while commits pass true, and attack cells are then
            // recomputed from moveCell.
            List<Cell> path = unit.FindPath(_cellGrid.MapCellContainer, moveCell, 100, unit.Role.MoveType);
            unit.Move(moveCell, path, false, false, false);
            RefreshAttackableCell();
        }

        void Back2OrginCell()
        {
            //如果不能攻击，就返回原来的位置
            unit.Move(unitCell, new List<Cell>(), false, true, false);
        }

        //刷新攻击范围
        private void RefreshAttackableCell()
        {
            this.CalcAttackableCell();
            this.DistributeTogather();
        }
    }
}
