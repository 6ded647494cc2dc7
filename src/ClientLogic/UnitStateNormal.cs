/*
 * Default state, whose Apply clears the unit's marking through Unit.UnMark.
 */
namespace ClientLogic
{
    public class UnitStateNormal : UnitState
    {
        public UnitStateNormal(Unit unit) : base(unit)
        {
        }

        public override void Apply()
        {
            _unit.UnMark();
        }
    }
}
