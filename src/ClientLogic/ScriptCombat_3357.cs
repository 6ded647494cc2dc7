/*
 * Shows a single dialog when MyRoundNum is 1 and returns true only then.
 */
namespace ClientLogic {
	public class ScriptCombat_3357 : CombatEventListener {
		public ScriptCombat_3357(){}

		public bool Event_1() {
			if (MyRoundNum == 1) {
				ShowDialog(335701);
				return true;
			}
			return false;
		}
	}
}
