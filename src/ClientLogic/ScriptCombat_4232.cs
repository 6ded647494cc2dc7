/*
 * Shows a story on MyRoundNum 1 and summons a ten-unit wave on EnemyRoundNum 2. Four of those
 * units are flagged when destroyed, and ScriptCombat_4257.Event_4 reads those flags. A final event
 * triggers a retreat.
 */
namespace ClientLogic
{
	public class ScriptCombat_4232 : CombatEventListener
	{
		public bool Event_1()
		{
			if (MyRoundNum != 1)
			{
				return false;
			}
			ShowStory(423201);
			return true;
		}

		public bool Event_2()
		{
			bool result;
			if (EnemyRoundNum == 2)
			{
				ShowStory(423202);
				Summon(1, 15, 9, 10713, 60);
				Summon(1, 16, 10, 10751, 60);
				Summon(1, 17, 10, 10752, 60);
				Summon(1, 18, 11, 10753, 60);
				Summon(1, 15, 11, 10715, 60);
				Summon(1, 16, 12, 10716, 60);
				Summon(1, 17, 12, 10717, 60);
				Summon(1, 18, 13, 10718, 60);
				Summon(1, 15, 13, 10362, 60);
				Summon(1, 16, 14, 10363, 60);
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
			if (!UnitDestory(10713))
			{
				return false;
			}
			AddFlag(10713);
			return true;
		}

		public bool Event_4()
		{
			if (!UnitDestory(10751))
			{
				return false;
			}
			AddFlag(10751);
			return true;
		}

		public bool Event_5()
		{
			if (!UnitDestory(10752))
			{
				return false;
			}
			AddFlag(10752);
			return true;
		}

		public bool Event_6()
		{
			if (!UnitDestory(10753))
			{
				return false;
			}
			AddFlag(10753);
			return true;
		}

		public bool Event_7()
		{
			// Goes on to the retreat when EnemyUnitNum is 3 or less, or when EnemyRoundNum is 5
			// whatever the count. For example, 5 units on round 2 returns false, while 5 units on
			// round 5, or 2 units on round 1, retreats.
			if (EnemyUnitNum > 3 && EnemyRoundNum != 5)
			{
				return false;
			}
			ShowStory(423203);
			Retreat(1, -1);
			return true;
		}
	}
}
