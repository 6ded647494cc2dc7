/*
 * Summons two units on my round 1 and waves on enemy rounds 1 and 3, then branches on unit 14307.
 * If it is destroyed on MyRoundNum 3 or later, flag 10202 is set and Retreat(1) runs; if it still
 * stands on enemy round 5, Retreat(1, 14307) runs instead.
 */
namespace ClientLogic {
	public class ScriptCombat_4143 : CombatEventListener {
		public ScriptCombat_4143(){}

		public bool Event_1() {
			if (MyRoundNum == 1) {
				Summon(0,2,7,11353,0);
				Summon(0,3,7,11355,0);
				return true;
			}
			return false;
		}

		public bool Event_2() {
			if (EnemyRoundNum == 1) {
				ShowStory(414301);
				Summon(1,2,3,11324,0);
				Summon(1,3,3,11325,0);
				Summon(1,4,4,11320,0);
				Summon(1,5,4,11323,0);
				Summon(1,6,5,11322,0);
				// 10707, 10708 and 10709 are among the ids whose destruction ScriptCombat_4144
				// answers with hit-rate and dodge boosts.
				Summon(1,6,3,10707,0);
				Summon(1,7,3,10708,0);
				Summon(1,8,4,10709,0);
				return true;
			}
			return false;
		}

		public bool Event_3() {
			if (EnemyRoundNum == 3) {
				ShowStory(414302);
				Summon(1,6,13,14611,0);
				Summon(1,7,12,14612,0);
				Summon(1,8,12,14613,0);
				return true;
			}
			return false;
		}

		public bool Event_4() {
			if (MyRoundNum >= 3 && UnitDestory(14307)) {
				ShowStory(414303);
				AddFlag(10202);
				Retreat(1);
				return true;
			}
			return false;
		}

		public bool Event_5() {
			if (EnemyRoundNum == 5 && !UnitDestory(14307)) {
				ShowStory(414305);
				Retreat(1, 14307);
				return true;
			}
			return false;
		}
	}
}
