/*
 * One event: on EnemyRoundNum 3 it shows a story and summons five units at (13,0) to (13,4).
 */
namespace ClientLogic
{
	public class ScriptCombat_4244 : CombatEventListener
	{
		public bool Event_2()
		{
			bool result;
			if (EnemyRoundNum == 3)
			{
				ShowStory(424401);
				Summon(1, 13, 0, 11463, 180);
				Summon(1, 13, 1, 11464, 180);
				Summon(1, 13, 2, 11380, 180);
				Summon(1, 13, 3, 11381, 180);
				Summon(1, 13, 4, 11382, 180);
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}
	}
}
