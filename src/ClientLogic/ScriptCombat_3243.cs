/*
 * Summons fixed groups with first argument 1 on MyRoundNum 1 and EnemyRoundNum 1, then ten units
 * with first argument 0 on MyRoundNum 2, none of them flag-checked. Each of those ten ids has a
 * handler that calls AddFlag on it when destroyed, and ScriptCombat_3244 Event_3 tests exactly
 * these ten ids with ExitFlag before summoning them again with first argument 1.
 */
namespace ClientLogic {
	public class ScriptCombat_3243 : CombatEventListener {
		public ScriptCombat_3243(){}

		public bool Event_1() {
			if (MyRoundNum == 1) {
				ShowDialog(324301);
				Summon(1,12,3,10146,120);
				Summon(1,13,2,11710,120);
				Summon(1,14,2,11711,120);
				Summon(1,15,1,11712,120);
				return true;
			}
			return false;
		}

		public bool Event_2() {
			// MyRoundNum and EnemyRoundNum are separate counters, so this wave and the one in
			// Event_1 each fire on their own round 1.
			if (EnemyRoundNum == 1) {
				ShowDialog(324308);
				Summon(1,15,4,10166,120);
				Summon(1,16,4,10167,120);
				Summon(1,17,3,10168,120);
				Summon(1,18,3,10169,120);
				Summon(1,19,2,10659,120);
				return true;
			}
			return false;
		}

		public bool Event_3() {
			if (MyRoundNum == 2) {
				ShowDialog(324311);
				// Last argument 0 throughout this wave, against 120 in the two first-round waves.
				Summon(0,1,9,10109,0);
				Summon(0,1,10,11117,0);
				Summon(0,1,11,11622,0);
				Summon(0,1,12,11623,0);
				Summon(0,2,10,11209,0);
				Summon(0,2,11,11211,0);
				Summon(0,2,12,11217,0);
				Summon(0,3,10,11212,0);
				Summon(0,3,11,11213,0);
				Summon(0,3,12,11214,0);
				return true;
			}
			return false;
		}

		public bool Event_4() {
			// Every handler from here on flags the same id it tests and shows no story.
			if (UnitDestory(10109)) {
				AddFlag(10109);
				return true;
			}
			return false;
		}

		public bool Event_5() {
			if (UnitDestory(11117)) {
				AddFlag(11117);
				return true;
			}
			return false;
		}

		public bool Event_6() {
			if (UnitDestory(11622)) {
				AddFlag(11622);
				return true;
			}
			return false;
		}

		public bool Event_7() {
			if (UnitDestory(11623)) {
				AddFlag(11623);
				return true;
			}
			return false;
		}

		public bool Event_9() {
			if (UnitDestory(11209)) {
				AddFlag(11209);
				return true;
			}
			return false;
		}

		public bool Event_10() {
			if (UnitDestory(11211)) {
				AddFlag(11211);
				return true;
			}
			return false;
		}

		public bool Event_11() {
			if (UnitDestory(11217)) {
				AddFlag(11217);
				return true;
			}
			return false;
		}

		public bool Event_12() {
			if (UnitDestory(11212)) {
				AddFlag(11212);
				return true;
			}
			return false;
		}

		public bool Event_13() {
			if (UnitDestory(11213)) {
				AddFlag(11213);
				return true;
			}
			return false;
		}

		public bool Event_14() {
			if (UnitDestory(11214)) {
				AddFlag(11214);
				return true;
			}
			return false;
		}
	}
}
