/*
 * Shows a story on MyRoundNum 1. On EnemyRoundNum 1 it shows a second story and summons 21241 to
 * 21244 at (1,1) to (1,4).
 */
namespace ClientLogic
{
	public class ScriptCombat_4242 : CombatEventListener
	{
		public bool Event_1()
		{
			if (MyRoundNum != 1)
			{
				return false;
			}
			ShowStory(424201);
			return true;
		}

		public bool Event_2()
		{
			bool result;
			if (EnemyRoundNum == 1)
			{
				ShowStory(424202);
				Summon(1, 1, 1, 21241, 240);
				Summon(1, 1, 2, 21242, 240);
				Summon(1, 1, 3, 21243, 240);
				Summon(1, 1, 4, 21244, 240);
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
