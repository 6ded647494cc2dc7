/*
 * Two waves, each with a story. MyRoundNum 1 brings three copies of 15420 with last argument 0.
 * EnemyRoundNum 3 brings four units at (11,8), (11,9), (12,8) and (12,9).
 */
namespace ClientLogic
{
	public class ScriptCombat_4231 : CombatEventListener
	{
		public bool Event_1()
		{
			if (MyRoundNum != 1)
			{
				return false;
			}
			ShowStory(423101);
			Summon(0, 1, 11, 15420, 0);
			Summon(0, 4, 13, 15420, 0);
			Summon(0, 7, 13, 15420, 0);
			return true;
		}

		public bool Event_2()
		{
			bool result;
			if (EnemyRoundNum == 3)
			{
				ShowStory(423102);
				Summon(1, 11, 8, 10770, 120);
				Summon(1, 11, 9, 10771, 120);
				Summon(1, 12, 8, 10772, 120);
				Summon(1, 12, 9, 10773, 120);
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
