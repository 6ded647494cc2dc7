/*
 * Round 1 shows a dialog and summons unit 14310 with first argument 0, whose destruction triggers
 * a dialog and Retreat(1). MyRoundNum 2 and EnemyRoundNum 3 each add units with first argument 1
 * and no dialog.
 */
namespace ClientLogic {
	public class ScriptCombat_3342 : CombatEventListener {
		public ScriptCombat_3342(){}

		public bool Event_1() {
			if (MyRoundNum == 1) {
				ShowDialog(334201);
				Summon(0,12,12,14310,60);
				return true;
			}
			return false;
		}

		public bool Event_2() {
			if (UnitDestory(14310)) {
				ShowDialog(334211);
				Retreat(1);
				return true;
			}
			return false;
		}

		public bool Event_3() {
			if (MyRoundNum == 2) {
				Summon(1,1,7,10667,270);
				Summon(1,1,9,10668,270);
				Summon(1,9,1,10669,0);
				Summon(1,11,1,10670,0);
				return true;
			}
			return false;
		}

		public bool Event_4() {
			if (EnemyRoundNum == 3) {
				Summon(1,1,8,21314,270);
				Summon(1,10,1,21315,0);
				Summon(1,13,12,21316,60);
				return true;
			}
			return false;
		}
	}
}
