/*
 * Shows a story on MyRoundNum 1, summons 10380 to 10382 on EnemyRoundNum 1 and retreats on
 * EnemyRoundNum 3. Six events flag the destroyed units 10240, 10242, 10243 and 10380 to 10382.
 * Those six numbers are exactly the ones ScriptCombat_4257.Event_2 checks with ExitFlag, so the
 * flags set here decide which of its summons run.
 */
namespace ClientLogic
{
	public class ScriptCombat_4241 : CombatEventListener
	{
		public bool Event_1()
		{
			if (MyRoundNum != 1)
			{
				return false;
			}
			ShowStory(424101);
			return true;
		}

		public bool Event_2()
		{
			bool result;
			if (EnemyRoundNum == 1)
			{
				ShowStory(424102);
				Summon(1, 1, 1, 10380, 180);
				Summon(1, 1, 2, 10381, 180);
				Summon(1, 1, 3, 10382, 180);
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
			if (EnemyRoundNum != 3)
			{
				return false;
			}
			ShowStory(424103);
			Retreat(1, -1);
			return true;
		}

		public bool Event_4()
		{
			// 10240, 10242 and 10243 are flagged here although this file never summons them,
			// unlike 10380 to 10382.
			if (!UnitDestory(10240))
			{
				return false;
			}
			AddFlag(10240);
			return true;
		}

		public bool Event_5()
		{
			if (!UnitDestory(10242))
			{
				return false;
			}
			AddFlag(10242);
			return true;
		}

		public bool Event_6()
		{
			if (!UnitDestory(10243))
			{
				return false;
			}
			AddFlag(10243);
			return true;
		}

		public bool Event_7()
		{
			if (!UnitDestory(10380))
			{
				return false;
			}
			AddFlag(10380);
			return true;
		}

		public bool Event_8()
		{
			if (!UnitDestory(10381))
			{
				return false;
			}
			AddFlag(10381);
			return true;
		}

		public bool Event_9()
		{
			if (!UnitDestory(10382))
			{
				return false;
			}
			AddFlag(10382);
			return true;
		}
	}
}
