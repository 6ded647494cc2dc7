/*
 * Three round-triggered waves, each preceded by a story. MyRoundNum 1 brings three distinct units
 * and four copies of 15610, all with first argument 0. EnemyRoundNum 1 and EnemyRoundNum 3 bring
 * four units each with first argument 1. Each event returns false on every other round.
 */
namespace ClientLogic
{
	public class ScriptCombat_4227 : CombatEventListener
	{
		public bool Event_1()
		{
			bool result;
			if (MyRoundNum == 1)
			{
				ShowStory(422701);
				Summon(0, 11, 5, 10276, 150);
				Summon(0, 10, 7, 10277, 150);
				Summon(0, 9, 8, 10279, 150);
				Summon(0, 8, 6, 15610, 30);
				Summon(0, 9, 5, 15610, 30);
				Summon(0, 6, 8, 15610, 30);
				Summon(0, 7, 7, 15610, 30);
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		public bool Event_2()
		{
			bool result;
			if (EnemyRoundNum == 1)
			{
				ShowStory(422702);
				Summon(1, 1, 12, 21261, 240);
				Summon(1, 2, 13, 21262, 240);
				Summon(1, 3, 13, 21263, 240);
				Summon(1, 4, 14, 21264, 240);
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		public bool Event_3()
		{
			bool result;
			if (EnemyRoundNum == 3)
			{
				ShowStory(422703);
				Summon(1, 12, 10, 21245, 0);
				Summon(1, 12, 11, 21246, 0);
				Summon(1, 12, 12, 21247, 0);
				Summon(1, 12, 13, 21248, 0);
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
