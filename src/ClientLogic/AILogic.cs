/*
 * Picks which unit an AI-controlled unit should attack or move toward, according to a strategy
 * type. AiStrategyContext builds one instance of every class in the executing assembly that
 * implements an interface named IAiStrategy. GetUnitByStrategyType hands back the first of these
 * whose IsType accepts the requested AiStrategyType. Each strategy answers two questions:
 * GetAttackTarget chooses from one candidate list, and GetMoveTarget chooses from either the enemy
 * list or the friend list. Most strategies run a single linear scan that keeps the first unit seen
 * and replaces it only on a strictly better value, so an empty list yields null and ties go to the
 * earliest unit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Common;
using UnityEngine;

namespace ClientLogic
{
    /// <summary>
    /// ai策略
    /// </summary>
    public class AiStrategyContext : Singleton<AiStrategyContext>
    {
        /// <summary>
        /// Discovery is by reflection, so adding a new strategy class to this assembly is enough to
        /// register it. Each match is created with Activator.CreateInstance, which needs a public
        /// parameterless constructor.
        /// </summary>
        public AiStrategyContext()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            // GetInterface matches by interface name, so the query yields every type in this
            // assembly whose interface list contains a type called IAiStrategy.
            var types = from type in assembly.GetTypes()
                where type.GetInterface("IAiStrategy") != null
                select type;

            foreach (Type type in types)
            {
                // The list field is filled by its initializer before this constructor body runs,
                // so it is already non-null here.
                allAiStrategies.Add((IAiStrategy)Activator.CreateInstance(type));
            }
        }

        /// <summary>
        /// Returns the first registered strategy whose IsType accepts the type, in the order
        /// reflection listed the types. It returns null when none does, so callers must handle a
        /// missing strategy.
        /// </summary>
        public IAiStrategy GetUnitByStrategyType(AiStrategyType type)
        {
            foreach (var iAiStrategy in allAiStrategies)
            {
                if (iAiStrategy.IsType(type))
                {
                    return iAiStrategy;
                }
            }
            return null;
        }
        /// <summary>
        /// Filled once in the constructor and only read afterwards by GetUnitByStrategyType.
        /// </summary>
        private readonly List<IAiStrategy> allAiStrategies = new List<IAiStrategy>();
    }

    /// <summary>
    /// 谨慎策略，优先攻击/追击当前存在血量最小的玩家
    /// </summary>
    public class CautiousAi : IAiStrategy
    {
        public bool IsType(AiStrategyType type)
        {
            return type == AiStrategyType.Cautious;
        }

        public Unit GetAttackTarget(Unit masterUnit, List<Unit> allUnits)
        {
            return GetMinRemainHp(allUnits);
        }

        public Unit GetMoveTarget(Unit masterUnit, List<Unit> enemyUnits, List<Unit> friendUnits)
        { 
            return GetMinRemainHp(enemyUnits);
        }

        /// <summary>
        /// Linear minimum on unit.Hp: the first unit seeds the target, and the strict less-than
        /// keeps the earliest unit on ties. Example: Hp values 5, 3, 3 pick the second unit. An
        /// empty list returns null.
        /// </summary>
        private Unit GetMinRemainHp(List<Unit> allUnits)
        {
            Unit target = null;
            foreach (var unit in allUnits)
            {
                // The seed step then compares the first unit with itself, which is harmless
                // because the strict comparison is false.
                if (target == null)
                {
                    target = unit;
                }
                if(unit.Hp < target.Hp)
                {
                    target = unit;
                }
            }
            return target;
        }
    }

    /// <summary>
    /// 无畏策略，优先攻击/追击当前存在攻击值最大的玩家
    /// </summary>
    public class FearlessAi : IAiStrategy
    {
        public bool IsType(AiStrategyType type)
        {
            return type == AiStrategyType.Fearless;
        }

        public Unit GetAttackTarget(Unit masterUnit, List<Unit> allUnits)
        {
            return GetMaxAttack(allUnits);
        }

        public Unit GetMoveTarget(Unit masterUnit, List<Unit> enemyUnits, List<Unit> friendUnits)
        {
            return GetMaxAttack(enemyUnits);
        }

        /// <summary>
        /// Same scan shape but maximizes Role.GetAttack(). With attacks 4, 9, 9 the second unit
        /// wins, because the later tie does not replace it.
        /// </summary>
        private Unit GetMaxAttack(List<Unit> allUnits)
        {
            Unit target = null;
            foreach (var unit in allUnits)
            {
                if (target == null)
                {
                    target = unit;
                }
                if (unit.Role.GetAttack() > target.Role.GetAttack())
                {
                    target = unit;
                }
            }
            return target;
        }
    }

    /// <summary>
    /// 随性策略，随机攻击玩家
    /// </summary>
    public class FrankAi : IAiStrategy
    {
        public bool IsType(AiStrategyType type)
        {
            return type == AiStrategyType.Frank;
        }

        public Unit GetAttackTarget(Unit masterUnit, List<Unit> allUnits)
        {
            // Picks from the whole attack list with PickRandom rather than by any unit statistic.
            return allUnits.PickRandom();
        }

        /// <summary>
        /// 追击现存距离最近的玩家
        /// </summary>
        /// <param name="masterUnit"></param>
        /// <param name="enemyUnits"></param>
        /// <param name="friendUnits"></param>
        /// <returns></returns>
        public Unit GetMoveTarget(Unit masterUnit, List<Unit> enemyUnits, List<Unit> friendUnits)
        {
            // Starting at int.MaxValue makes the first unit with a smaller distance the initial
            // pick. Ties keep the earlier unit, and an empty enemy list leaves the result null.
            int minDistance = int.MaxValue;
            Unit moveTarget = null;
            foreach (var unit in enemyUnits)
            {
                // Distance is measured between the cells of the acting unit and each enemy, so
                // masterUnit and its Cell are actually used here, unlike in the other strategies.
                int dis = masterUnit.Cell.GetDistance(unit.Cell);
                if (dis < minDistance)
                {
                    minDistance = dis;
                    moveTarget = unit;
                }
            }
            return moveTarget;
        }
    }

    /// <summary>
    /// 锐利策略,优先攻击防御最高的单位
    /// </summary>
    public class IncisiveAi : IAiStrategy
    {
        public bool IsType(AiStrategyType type)
        {
            return type == AiStrategyType.Incisive;
        }

        public Unit GetAttackTarget(Unit masterUnit, List<Unit> allUnits)
        {
            return GetMaxDefend(allUnits);
        }

        public Unit GetMoveTarget(Unit masterUnit, List<Unit> enemyUnits, List<Unit> friendUnits)
        {
            return GetMaxDefend(enemyUnits);
        }

        /// <summary>
        /// Maximizes DefendCount; for example, counts 1, 4, 2 select the second unit.
        /// </summary>
        private Unit GetMaxDefend(List<Unit> allUnits)
        {
            Unit target = null;
            foreach (var unit in allUnits)
            {
                if (target == null)
                {
                    target = unit;
                }
                if (unit.DefendCount > target.DefendCount)
                {
                    target = unit;
                }
            }
            return target;
        }
    }

    /// <summary>
    /// 冲动策略,优先攻击/追击当前存在血量最高的玩家
    /// </summary>
    public class IntrepidAi : IAiStrategy
    {
        public bool IsType(AiStrategyType type)
        {
            return type == AiStrategyType.Intrepid;
        }

        public Unit GetAttackTarget(Unit masterUnit, List<Unit> allUnits)
        {
            return GetMaxRemainHp(allUnits);
        }

        public Unit GetMoveTarget(Unit masterUnit, List<Unit> enemyUnits, List<Unit> friendUnits)
        {
            return GetMaxRemainHp(enemyUnits);
        }

        /// <summary>
        /// Maximizes unit.Hp, the mirror of CautiousAi's scan; Hp values 5, 8, 8 pick the second
        /// unit.
        /// </summary>
        private Unit GetMaxRemainHp(List<Unit> allUnits)
        {
            Unit target = null;
            foreach (var unit in allUnits)
            {
                if (target == null)
                {
                    target = unit;
                }
                if (unit.Hp > target.Hp)
                {
                    target = unit;
                }
            }
            return target;
        }
    }

    /// <summary>
    /// 无情策略，优先攻击/追击当前总血量最少的玩家
    /// </summary>
    public class RuthlessAi : IAiStrategy
    {
        public bool IsType(AiStrategyType type)
        {
            return type == AiStrategyType.Ruthless;
        }

        public Unit GetAttackTarget(Unit masterUnit, List<Unit> allUnits)
        {
            return GetMinTotalHp(allUnits);
        }

        public Unit GetMoveTarget(Unit masterUnit, List<Unit> enemyUnits, List<Unit> friendUnits)
        {
            return GetMinTotalHp(enemyUnits);
        }

        /// <summary>
        /// Compares MaxHp rather than current Hp, so a unit with MaxHp 50 is picked over one with
        /// MaxHp 80 regardless of how much health either has left.
        /// </summary>
        private Unit GetMinTotalHp(List<Unit> allUnits)
        {
            Unit target = null;
            foreach (var unit in allUnits)
            {
                if (target == null)
                {
                    target = unit;
                }
                if (unit.MaxHp < target.MaxHp)
                {
                    target = unit;
                }
            }
            return target;
        }
    }

    /// <summary>
    /// 服务策略，优先攻击/追击当前已损失血量最多的玩家
    /// </summary>
    public class ServiceAi : IAiStrategy
    {
        public bool IsType(AiStrategyType type)
        {
            return type == AiStrategyType.Service;
        }

        public Unit GetAttackTarget(Unit masterUnit, List<Unit> allUnits)
        {
            return GetMaxHurt(allUnits);
        }

        public Unit GetMoveTarget(Unit masterUnit, List<Unit> enemyUnits, List<Unit> friendUnits)
        {
            // Movement chooses among friendUnits, not enemies, while attacks still choose from the
            // attack list.
            return GetMaxHurt(friendUnits);
        }

        /// <summary>
        /// Ranks by missing health, Role.MaxHp minus Role.Hp. A unit at 30 of 100 (missing 70)
        /// beats one at 10 of 50 (missing 40).
        /// </summary>
        private Unit GetMaxHurt(List<Unit> allUnits)
        {
            Unit target = null;
            foreach (var unit in allUnits)
            {
                if (target == null)
                {
                    target = unit;
                }
                if ((unit.Role.MaxHp - unit.Role.Hp) > (target.Role.MaxHp - target.Role.Hp))
                {
                    target = unit;
                }
            }
            return target;
        }
    }

    /// <summary>
    /// 复杂的策略,优先攻击防御最低的单位
    /// </summary>
    public class SophisticatedAi : IAiStrategy
    {
        public bool IsType(AiStrategyType type)
        {
            return type == AiStrategyType.Sophisticated;
        }

        public Unit GetAttackTarget(Unit masterUnit, List<Unit> allUnits)
        {
            return GetMinDefend(allUnits);
        }

        public Unit GetMoveTarget(Unit masterUnit, List<Unit> enemyUnits, List<Unit> friendUnits)
        {
            return GetMinDefend(enemyUnits);
        }

        /// <summary>
        /// Minimizes DefendCount, the mirror of IncisiveAi; counts 3, 1, 1 select the second unit.
        /// </summary>
        private Unit GetMinDefend(List<Unit> allUnits)
        {
            Unit target = null;
            foreach (var unit in allUnits)
            {
                if (target == null)
                {
                    target = unit;
                }
                if (unit.DefendCount < target.DefendCount)
                {
                    target = unit;
                }
            }
            return target;
        }
    }

    /// <summary>
    /// 补给策略,优先攻击/追击已经消耗弹药最大的玩家
    /// </summary>
    public class SupplyAi : IAiStrategy
    {
        public bool IsType(AiStrategyType type)
        {
            return type == AiStrategyType.Supply;
        }

        public Unit GetAttackTarget(Unit masterUnit, List<Unit> allUnits)
        {
            return GetMaxAmmoCost(allUnits);
        }

        public Unit GetMoveTarget(Unit masterUnit, List<Unit> enemyUnits, List<Unit> friendUnits)
        {
            // As in ServiceAi, movement chooses among friendUnits.
            return GetMaxAmmoCost(friendUnits);
        }

        /// <summary>
        /// Ranks by ammunition spent, Role.Ammo minus Role.RemainderAmmo. Ammo 10 with
        /// RemainderAmmo 2 (spent 8) beats Ammo 12 with RemainderAmmo 6 (spent 6).
        /// </summary>
        private Unit GetMaxAmmoCost(List<Unit> allUnits)
        {
            Unit target = null;
            foreach (var unit in allUnits)
            {
                if (target == null)
                {
                    target = unit;
                }
                if ((unit.Role.Ammo - unit.Role.RemainderAmmo) > (target.Role.Ammo - target.Role.RemainderAmmo))
                {
                    target = unit;
                }
            }
            return target;
        }
    }
}
