/*
 * Calls EndGame(true) once EnemyRoundNum is 10 or more while unit 10201 is not destroyed.
 */
namespace ClientLogic {
	public class ScriptCombat_4142 : CombatEventListener {
		public ScriptCombat_4142(){}

		public bool Event_1() {
			if (EnemyRoundNum >= 10 && !UnitDestory(10201)) {
				ShowStory(414201);
				EndGame(true);
				return true;
			}
			return false;
		}
	}
}
