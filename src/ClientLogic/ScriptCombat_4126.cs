/*
 * Summons three units on MyRoundNum 3 plus 10204 while its flag is unset, and flags 10204 when it
 * is destroyed; ScriptCombat_4129 tests that same flag. On EnemyRoundNum 3, Retreat(1, 14308) runs
 * if UnitDestory(14308) is false.
 */
namespace ClientLogic {
	public class ScriptCombat_4126 : CombatEventListener {
		public ScriptCombat_4126(){}

		public bool Event_1() {
			if (MyRoundNum == 3) {
				ShowStory(412601);
				Summon(1,1,8,10701,0);
				Summon(1,2,9,10702,0);
				Summon(1,3,9,10703,0);
				if (!ExitFlag(10204)) Summon(1,3,10,10204,0);
				return true;
			}
			return false;
		}

		public bool Event_3() {
			if (UnitDestory(10204)) {
				ShowStory(412602);
				AddFlag(10204);
				return true;
			}
			return false;
		}

		public bool Event_4() {
			if (UnitDestory(14308)) {
				ShowStory(412604);
				AddFlag(10308);
				return true;
			}
			return false;
		}

		public bool Event_5() {
			// Event_4 and Event_5 need opposite results from UnitDestory(14308), so at most one of
			// them can be true on the same check.
			if (EnemyRoundNum == 3 && !UnitDestory(14308)) {
				ShowStory(412605);
				Retreat(1, 14308);
				return true;
			}
			return false;
		}
	}
}
