/*
 * Implements the Timid AI strategy, which picks both its attack target and its move destination at
 * random, ignoring its own unit and the friendly list.
 */
namespace ClientLogic
{
    public class TimidAi : IAiStrategy
    {
        #region IAiStrategy 成员

        /// <summary>
        ///     随机选择攻击目标
        /// </summary>
        /// <returns></returns>
        public Unit GetAttackTarget(Unit masterUnit, System.Collections.Generic.List<Unit> allUnits)
        {
            return allUnits.PickRandom();
        }

        /// <summary>
        ///     随机移动到某个敌人处
        /// </summary>
        /// <returns></returns>
        public Unit GetMoveTarget(Unit masterUnit, System.Collections.Generic.List<Unit> enemyUnits, System.Collections.Generic.List<Unit> friendUnits)
        {
            // Moves toward a random enemy; friendUnits is never read.
            return enemyUnits.PickRandom();
        }

        public bool IsType(Common.AiStrategyType type)
        {
            return type == Common.AiStrategyType.Timid;
        }

        #endregion
    }
}
