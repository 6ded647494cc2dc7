/*
 * Contract for AI strategies: each one says which AiStrategyType it is and picks attack and move
 * targets.
 */
using System.Collections.Generic;
using ClientLogic;
namespace ClientLogic
{
    public interface IAiStrategy
    {
        bool IsType(Common.AiStrategyType type);
        Unit GetAttackTarget(Unit masterUnit, List<Unit> allUnits);
        Unit GetMoveTarget(Unit masterUnit, List<Unit> enemyUnits, List<Unit> friendUnits);
    }
}
