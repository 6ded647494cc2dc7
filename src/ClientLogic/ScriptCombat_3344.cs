/*
 * Shows a single dialog when MyRoundNum is 1 and returns true only then.
 */
namespace ClientLogic {
	public class ScriptCombat_3344 : CombatEventListener {
		public ScriptCombat_3344(){}

		public bool Event_1() {
			if (MyRoundNum == 1) {
				ShowDialog(334401);
				return true;
			}
			return false;
		}
	}
}
