/*
 * State whose Apply marks the unit as finished by calling Unit.MarkAsFinished.
 */
namespace ClientLogic
{
    public class UnitStateMarkedAsFinished : UnitState
    {
        public UnitStateMarkedAsFinished(Unit unit) : base(unit)
        {
        }

        public override void Apply()
        {
            _unit.MarkAsFinished();
        }
    }
}
