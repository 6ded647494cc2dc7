/*
 * Shows a story on MyRoundNum 1. On EnemyRoundNum 2 it uses the same story number 422602 and unit
 * 14629 as ScriptCombat_4226.Event_2, summoned at three cells.
 */
namespace ClientLogic
{
	public class ScriptCombat_4258 : CombatEventListener
	{
		public bool Event_1()
		{
			if (MyRoundNum != 1)
			{
				return false;
			}
			ShowStory(425801);
			return true;
		}

		public bool Event_2()
		{
			bool result;
			if (EnemyRoundNum == 2)
			{
				ShowStory(422602);
				Summon(1, 1, 1, 14629, 210);
				Summon(1, 14, 4, 14629, 150);
				Summon(1, 15, 13, 14629, 30);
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
