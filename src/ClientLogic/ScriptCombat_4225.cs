/*
 * A single event: on EnemyRoundNum 1 it shows a story and summons unit 14614 at five cells with
 * differing last arguments.
 */
namespace ClientLogic
{
	public class ScriptCombat_4225 : CombatEventListener
	{
		public bool Event_2()
		{
			bool result;
			if (EnemyRoundNum == 1)
			{
				ShowStory(422501);
				Summon(1, 10, 3, 14614, 120);
				Summon(1, 8, 2, 14614, 120);
				Summon(1, 6, 0, 14614, 120);
				Summon(1, 5, 13, 14614, 240);
				Summon(1, 1, 6, 14614, 60);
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
