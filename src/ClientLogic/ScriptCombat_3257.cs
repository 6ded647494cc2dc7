/*
 * Shows one dialog when MyRoundNum is 1 and another when unit 12800 is destroyed, each handler
 * returning true only when it acted.
 */
namespace ClientLogic {
	public class ScriptCombat_3257 : CombatEventListener {
		public ScriptCombat_3257(){}

		public bool Event_1() {
			if (MyRoundNum == 1) {
				ShowDialog(325701);
				return true;
			}
			return false;
		}

		public bool Event_2() {
			if (UnitDestory(12800)) {
				ShowDialog(325710);
				return true;
			}
			return false;
		}
	}
}
