/*
 * Round 1 summons two 15313 units with first argument 1 and two 15314 units with first argument 0.
 * When UnitDestory(15313) is true, eight more 15313 units are summoned with second argument 0 or 4
 * and third 1 to 4; when UnitDestory(15314) is true, a dialog shows and Retreat(1) runs.
 */
namespace ClientLogic {
	public class ScriptCombat_3341 : CombatEventListener {
		public ScriptCombat_3341(){}

		public bool Event_1() {
			if (MyRoundNum == 1) {
				ShowDialog(334101);
				Summon(1,1,0,15313,0);
				Summon(1,3,0,15313,0);
				Summon(0,9,0,15314,0);
				Summon(0,11,0,15314,0);
				return true;
			}
			return false;
		}

		public bool Event_2() {
			if (UnitDestory(15313)) {
				ShowDialog(334111);
				Summon(1,0,1,15313,0);
				Summon(1,4,1,15313,0);
				Summon(1,0,2,15313,0);
				Summon(1,4,2,15313,0);
				Summon(1,0,3,15313,0);
				Summon(1,4,3,15313,0);
				Summon(1,0,4,15313,0);
				Summon(1,4,4,15313,0);
				return true;
			}
			return false;
		}

		public bool Event_3() {
			if (UnitDestory(15314)) {
				ShowDialog(334121);
				Retreat(1);
				return true;
			}
			return false;
		}
	}
}
