/*
 * Two opening events, each showing its own story first. On MyRoundNum 1 four copies of 14321 are
 * summoned at (3,10) to (3,13). On EnemyRoundNum 1 five copies of 14629 are summoned at scattered
 * cells.
 */
namespace ClientLogic
{
	public class ScriptCombat_4226 : CombatEventListener
	{
		public bool Event_1()
		{
			bool result;
			if (MyRoundNum == 1)
			{
				ShowStory(422601);
				Summon(0, 3, 10, 14321, 0);
				Summon(0, 3, 11, 14321, 0);
				Summon(0, 3, 12, 14321, 0);
				Summon(0, 3, 13, 14321, 0);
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
				ShowStory(422602);
				Summon(1, 9, 1, 14629, 240);
				Summon(1, 11, 2, 14629, 240);
				Summon(1, 10, 13, 14629, 60);
				Summon(1, 1, 12, 14629, 300);
				Summon(1, 2, 6, 14629, 180);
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
