/*
 * Handles a support role's area artillery strike. On entry it asks for a location. A click on a
 * cell or a unit marks every cell within the role's attack range of that spot and asks for
 * confirmation. Confirming clears the marks, flags the role as cast, plays the effect and sound,
 * and damages each unit with a nonzero commander number inside the area before returning to
 * GameStageWaitingForInput. Cancelling clears the marks and returns there as well. Damage per
 * target comes from a hit rate, a normally distributed hit count and a per-shot damage capped by
 * the target's bays.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;

namespace ClientLogic
{
    internal class GameStageCastSkill:GameStage
    {
        private SupportRole supportRole;
        private CellGrid cellGrid;
        /// <summary>
        /// Draws the number of hits for each target in DealDamge.
        /// </summary>
        private GaussianRandom toolRandom;
        private List<Cell> fireCell;

        public GameStageCastSkill(CellGrid cellGrid, SupportRole supportRole):base(cellGrid)
        {
            this.supportRole = supportRole;
            this.cellGrid = cellGrid;
            this.toolRandom = new GaussianRandom();
        }

        public override void OnStateEnter()
        {
            base.OnStateEnter();
            XUIMidMsg.QuickMsg(null,"请选择范围");
            CombatGui.ShowConsole("请选择支援火炮的攻击位置");

        }

        public override void OnStateExit()
        {
            

        }
        public override void OnCellClicked(Cell cell)
        {
            base.OnCellClicked(cell);
            ConfirmSelect(cell);

        }

        public override void OnUnitClicked(Unit unit)
        {
            base.OnUnitClicked(unit);
            // Clicking a unit aims at the cell it stands on.
            ConfirmSelect(unit.Cell);
        }

        void ConfirmSelect(Cell clickCell)
        {
            List<Cell> fireCell=new List<Cell>();
            foreach (var boardCell in _cellGrid.Cells)
            {
                
                // The comparison is strict: with range 3, cells at distance 0, 1 and 2 are in the
                // area and distance 3 is not.
                if (clickCell.GetDistance(boardCell) < supportRole.GetAttackRange())
                {
                   
                    fireCell.Add(boardCell);
                }
            }
            for (int i = 0; i < fireCell.Count; i++)
            {
                var cell = fireCell[i];
                // Marks use the equipment's range icon.
                cell.MarkAsAttackable(supportRole.EquipMent.Equip.RangeIcon);
            }
            
            // The first callback runs on confirm and the second on cancel; both clear the marks
            // they set.
            MessageBoxS.ShowMsg("是否攻击当前区域？", (() =>
            {
                for (int i = 0; i < fireCell.Count; i++)
                {
                    var cell = fireCell[i];
                    cell.UnMark();
                }

                //攻击
                supportRole.HasCast = true;

                TryAttackEnemy(clickCell);

                // The skill GUI is closed only after the strike has been resolved.
                GuiManager.Instance.Close(SkillGui.GuiName);
            }), (() =>
            {
                foreach (var cell in fireCell)
                {
                    cell.UnMark();
                }
                cellGrid.GameStage = new GameStageWaitingForInput(cellGrid);
            }));
        }

        void TryAttackEnemy(Cell clickCell)
        {
            Singleton<EffectManager>.getInstance().PlayBombEffect(supportRole.CastEffect,clickCell.transform);
            Singleton<AudioManager>.getInstance().PlayFireSound(supportRole.EquipMent.Equip);
            List<Unit> enemyUnits =
                cellGrid.Units.FindAll(u => !u.CommanderNumber.Equals(0)).ToList();
           
            List<Unit> underAttackEnemy = new List<Unit>();
            foreach (var unit in enemyUnits)
            {
                if (clickCell.GetDistance(unit.Cell) < supportRole.GetAttackRange())
                {
                    LogUtils.DebugPrintf("range = "+ supportRole.GetAttackRange(),PrintfColor.Red);
                    underAttackEnemy.Add(unit);
                }
            }
            if (underAttackEnemy.Count != 0)
            {
                foreach (var unit in underAttackEnemy)
                {
                    DealDamge(unit);
                }
            }

            cellGrid.GameStage = new GameStageWaitingForInput(cellGrid);
        }

      /// <summary>
      /// Hit rate is HitRate / (HitRate + Dodge): a HitRate of 60 against a Dodge of 20 gives 0.75.
      /// </summary>
      private void DealDamge(Unit enemy)
      {
          //计算命中率
          var rate = (float) supportRole.HitRate /
                    (float) (supportRole.HitRate + enemy.Dodge);

          int number = 0;
          EquipMent myEquip = supportRole.EquipMent;
          Equip equip = myEquip.Equip;
            // Air-attack equipment scales the rate by 50 / (antiair + 50), floored at 0.1. Antiair
            // 50 halves it, and antiair 450 or more leaves a tenth.
            if (equip.Airattack)
          {
              rate *= Math.Max(0.1f, 50f / (enemy.Role.GetAntiair() + 50));
          }

          // Total shots are the equipment count times shots per equipment, truncated: 3 mounts of
          // 2 shots give 6.
          int totalAttackCount = (int) (myEquip.EquipNum*equip.Shots);
          // Hits are drawn by getNumberInNormalDistribution with bounds 0 and the total shot
          // count, and the rate as its third argument.
          number = toolRandom.getNumberInNormalDistribution(0, totalAttackCount, rate);
        // For Statement 1, 2 or 3, the target's intercept value cancels hits, never going below
        // zero.
        if (myEquip.Equip.Statement==1||myEquip.Equip.Statement==2||myEquip.Equip.Statement==3)
        {
        number = Math.Max(0,number-enemy.Role.GetIntercept());

        }

          // Per-shot damage after defence is clamped at 0, squared, raised to at least Bays, then
          // capped at MaxHp / Bays rounded up. Damage 4 with Bays 6 and MaxHp 100 gives min(17,
          // max(16, 6)) = 16.
          int equipDamage = myEquip.GetEquipDamage() - enemy.DefendCount;
          if (equipDamage < 0) equipDamage = 0;
          //计算单个装备的伤害
          int perEquipDamage = Math.Min(
              (int) Math.Ceiling((double) enemy.MaxHp / (double) enemy.Role.Bays),
              Math.Max(equipDamage * equipDamage, enemy.Role.Bays));

          //计算总伤害
          int damage = number * perEquipDamage;
          LogUtils.DebugPrintf(string.Format("技能{5}一共{0}发子弹，每发伤害为{1}，命中率为: {2},命中{3}发，总共造成伤害{4}",
              totalAttackCount, perEquipDamage, rate, number, damage,supportRole.Icon),PrintfColor.Red);
          // Defend receives no attacking unit, only the equipment and the already computed total,
          // which is hits times per-shot damage.
          enemy.Defend(null, myEquip, damage);
      }


  }
}
