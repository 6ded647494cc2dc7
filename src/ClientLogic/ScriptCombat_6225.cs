/*
 * Shows a story when MyRoundNum is 1, and a story followed by Retreat(1, -1) when EnemyRoundNum is
 * 4. Destroying 15516 or 15517 records its flag, which ScriptCombat_6226 checks before summoning
 * those two units.
 */
namespace ClientLogic
{
	public class ScriptCombat_6225 : CombatEventListener
	{
		//勿忘我
		public bool Event_1()
		{
			if (MyRoundNum == 1)
			{
				ShowStory(622501);
				return true;
			}
			return false;
		}
		//为时过晚
		public bool Event_3()
		{
			if (EnemyRoundNum == 4)
			{
				ShowStory(622502);
				Retreat(1, -1);
				return true;
			}
			return false;
		}
		//比翼双飞
		public bool Event_4()
		{
			if (UnitDestory(15516))
			{
				ShowStory(622504);
				AddFlag(15516);
				return true;
			}
			return false;
		}
		//首战痛击
		public bool Event_5()
		{
			if (UnitDestory(15517))
			{
				ShowStory(622505);
				AddFlag(15517);
				return true;
			}
			return false;
		}
	}
}
