/*
 * Implements the WarmBlood AI strategy: the attack target and the move target are both the unit
 * with the largest MaxHp, meaning maximum rather than current health, chosen by one scan of the
 * list.
 */
using System.Collections.Generic;

namespace ClientLogic
{
    public class WarmBloodAi : IAiStrategy
    {
        #region IAiStrategy 成员

        public bool IsType(Common.AiStrategyType type)
        {
            return type == Common.AiStrategyType.WarmBlood;
        }

        /// <summary>
        ///     获取攻击目标
        /// </summary>
        /// <returns></returns>
        public Unit GetAttackTarget(Unit masterUnit, List<Unit> allUnits)
        {
            return GetMaxTotalHp(allUnits);
        }

        /// <summary>
        ///     获取移动目的地
        /// </summary>
        /// <returns></returns>
        public Unit GetMoveTarget(Unit masterUnit, List<Unit> enemyUnits, List<Unit> friendUnits)
        {
            return GetMaxTotalHp(enemyUnits);
        }

        #endregion

        private Unit GetMaxTotalHp(List<Unit> allUnits)
        {
            Unit result = null;

            foreach (Unit unit in allUnits)
            {
                if (result == null)
                {
                    result = unit;
                }

                // Only a strictly larger MaxHp replaces the result, so ties keep the earlier unit:
                // MaxHp 80, 120, 120 give the first 120, and an empty list returns null.
                if (unit.MaxHp > result.MaxHp)
                {
                    result = unit;
                }
            }
            return result;
        }
    }
}
