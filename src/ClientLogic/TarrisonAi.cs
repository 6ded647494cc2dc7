/*
 * Implements the Tarrison AI strategy. It attacks a random unit from the list it is given and
 * never moves, because it always names its own unit as the move target.
 */
namespace ClientLogic
{
    public class TarrisonAi : IAiStrategy
    {
        #region IAiStrategy 成员

        public bool IsType(Common.AiStrategyType type)
        {
            return type == Common.AiStrategyType.Tarrison;
        }

        /// <summary>
        ///     获取攻击目标
        /// </summary>
        /// <returns></returns>
        public Unit GetAttackTarget(Unit masterUnit, System.Collections.Generic.List<Unit> allUnits)
        {
            // PickRandom runs over the whole list passed in, with no filter on side or health.
            return allUnits.PickRandom();
        }

        /// <summary>
        ///     获取移动目的地
        /// </summary>
        /// <returns></returns>
        public Unit GetMoveTarget(Unit masterUnit, System.Collections.Generic.List<Unit> enemyUnits, System.Collections.Generic.List<Unit> friendUnits)
        {
            // 保守策略返回自己
            return masterUnit;
        }

        #endregion
    }
}
