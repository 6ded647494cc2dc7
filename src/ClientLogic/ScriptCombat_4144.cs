/*
 * Summons units on enemy rounds 1 and 2, then answers the destruction of each of 10707, 10708,
 * 10709 and 10710 by raising one stat by 50 for the other three.
 */
namespace ClientLogic {
	public class ScriptCombat_4144 : CombatEventListener {
		public ScriptCombat_4144(){}

		public bool Event_1() {
			if (EnemyRoundNum == 1) {
				ShowStory(414401);
				Summon(1,2,5,22536,0);
				Summon(1,1,5,22537,0);
				Summon(1,8,9,22535,0);
				Summon(1,9,9,22529,0);
				return true;
			}
			return false;
		}

		public bool Event_2() {
			if (EnemyRoundNum == 2) {
				ShowStory(414402);
				Summon(1,1,12,11338,0);
				Summon(1,2,13,11341,0);
				Summon(1,8,13,11344,0);
				Summon(1,9,12,11345,0);
				return true;
			}
			return false;
		}

		public bool Event_3() {
			// Each handler skips its own id and the stat alternates: losing 10707 or 10709 raises
			// hit rate, losing 10708 or 10710 raises dodge. Example: if 10707 and 10708 both fall,
			// 10709 and 10710 each get AdjustHitRate and AdjustDodge calls of 50.
			if (UnitDestory(10707)) {
				ShowStory(414403);
				AdjustHitRate(1,50,10708);
				AdjustHitRate(1,50,10709);
				AdjustHitRate(1,50,10710);
				return true;
			}
			return false;
		}

		public bool Event_4() {
			if (UnitDestory(10708)) {
				ShowStory(414404);
				AdjustDodge(1,50,10707);
				AdjustDodge(1,50,10709);
				AdjustDodge(1,50,10710);
				return true;
			}
			return false;
		}

		public bool Event_5() {
			if (UnitDestory(10709)) {
				ShowStory(414405);
				AdjustHitRate(1,50,10707);
				AdjustHitRate(1,50,10708);
				AdjustHitRate(1,50,10710);
				return true;
			}
			return false;
		}

		public bool Event_6() {
			if (UnitDestory(10710)) {
				ShowStory(414406);
				AdjustDodge(1,50,10707);
				AdjustDodge(1,50,10708);
				AdjustDodge(1,50,10709);
				return true;
			}
			return false;
		}
	}
}
