/*
 * Implements the Understand AI strategy: the attack target and the move target are both the unit
 * with the lowest attack value, found by one scan of the given list.
 */
namespace ClientLogic
{
    public class UnderstandAi : IAiStrategy
    {
        #region IAiStrategy 成员

        public bool IsType(Common.AiStrategyType type)
        {
            return type == Common.AiStrategyType.Understand;
        }

        /// <summary>
        ///     获取攻击目标
        /// </summary>
        /// <returns></returns>
        public Unit GetAttackTarget(Unit masterUnit, System.Collections.Generic.List<Unit> allUnits)
        {
            return GetMinAttack(allUnits);
        }

        /// <summary>
        ///     获取移动目的地
        /// </summary>
        /// <returns></returns>
        public Unit GetMoveTarget(Unit masterUnit, System.Collections.Generic.List<Unit> enemyUnits, System.Collections.Generic.List<Unit> friendUnits)
        {
            return GetMinAttack(enemyUnits);
        }

        #endregion

        private Unit GetMinAttack(System.Collections.Generic.List<Unit> allUnits)
        {
            Unit result = null;

            foreach (Unit unit in allUnits)
            {
                if (result == null)
                {
                    // The first unit seeds the result.
                    result = unit;
                }

                // Only a strictly smaller attack replaces the result, so ties keep the earlier
                // unit: attacks 5, 3, 3 give the first 3, and an empty list returns null.
                if (unit.Role.GetAttack() < result.Role.GetAttack())
                {
                    result = unit;
                }
            }
            return result;
        }
    }
}
