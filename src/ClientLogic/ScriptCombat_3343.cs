/*
 * Shows a single dialog when MyRoundNum is 1 and returns true only then.
 */
namespace ClientLogic {
	public class ScriptCombat_3343 : CombatEventListener {
		public ScriptCombat_3343(){}

		public bool Event_1() {
			if (MyRoundNum == 1) {
				ShowDialog(334301);
				return true;
			}
			return false;
		}
	}
}
