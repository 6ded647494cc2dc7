/*
 * State whose Apply marks the unit as selected by calling Unit.MarkAsSelected.
 */
namespace ClientLogic
{
    public class UnitStateMarkedAsSelected : UnitState
    {
        public UnitStateMarkedAsSelected(Unit unit) : base(unit)
        {
        }

        public override void Apply()
        {
            _unit.MarkAsSelected();
        }
    }
}
