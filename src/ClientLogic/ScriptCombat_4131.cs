/*
 * On enemy round 2, shows a story, summons four 14614 units and calls AdjustHitRate(1, -100, -1).
 */
namespace ClientLogic {
	public class ScriptCombat_4131 : CombatEventListener {
		public ScriptCombat_4131(){}

		public bool Event_1() {
			if (EnemyRoundNum == 2) {
				ShowStory(413101);
				Summon(1,2,6,14614,0);
				Summon(1,1,8,14614,0);
				Summon(1,6,10,14614,0);
				Summon(1,9,5,14614,0);
				AdjustHitRate (1, -100, -1);
				return true;
			}
			return false;
		}
	}
}
