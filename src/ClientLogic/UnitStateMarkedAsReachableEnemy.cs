/*
 * State whose Apply marks the unit as an enemy in reach through Unit.MarkAsReachableEnemy.
 */
namespace ClientLogic
{
    public class UnitStateMarkedAsReachableEnemy : UnitState
    {
        public UnitStateMarkedAsReachableEnemy(Unit unit) : base(unit)
        {
        }

        public override void Apply()
        {
            _unit.MarkAsReachableEnemy();
        }
    }
}
