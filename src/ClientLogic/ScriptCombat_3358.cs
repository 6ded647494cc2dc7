/*
 * Shows a single dialog when MyRoundNum is 1 and returns true only then.
 */
namespace ClientLogic {
	public class ScriptCombat_3358 : CombatEventListener {
		public ScriptCombat_3358(){}

		public bool Event_1() {
			if (MyRoundNum == 1) {
				ShowDialog(335801);
				return true;
			}
			return false;
		}
	}
}
