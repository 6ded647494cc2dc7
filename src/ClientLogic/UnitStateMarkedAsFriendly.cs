/*
 * State whose Apply marks the unit as friendly by calling Unit.MarkAsFriendly.
 */
namespace ClientLogic
{
    public class UnitStateMarkedAsFriendly : UnitState
    {
        public UnitStateMarkedAsFriendly(Unit unit) : base(unit)
        {
        }

        public override void Apply()
        {
            _unit.MarkAsFriendly();
        }
    }
}
