/*
 * A unit's visual state: Apply marks the unit, and MakeTransition applies the next state and makes
 * it the unit's current one.
 */
namespace ClientLogic
{
    public abstract class UnitState
    {
        protected Unit _unit;

        protected UnitState(Unit unit)
        {
            _unit = unit;
        }

        public abstract void Apply();

        public void MakeTransition(UnitState state)
        {
            state.Apply();
            _unit.UnitState = state;
        }
    }
}
