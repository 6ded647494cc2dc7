/*
 * Scripted events for one combat: each public bool method tests one condition and returns true
 * after running its calls, or false having done nothing. The condition is a round counter of
 * either side, or whether UnitDestory reports a given unit number. The calls it runs are story,
 * summon or stat calls from the CombatEventListener base. No event here reads or sets a flag, so
 * the events do not depend on each other.
 */
namespace ClientLogic
{
	public class ScriptCombat_4130 : CombatEventListener
	{
		public bool Event_1()
		{
			bool result;
			// Uses ==, so this wave comes only on enemy round 2. Rounds 3 and 4 belong to Event_2
			// and Event_3, which gives one wave per round.
			if (EnemyRoundNum == 2)
			{
				Summon(1, 1, 4, 11313, 0);
				Summon(1, 2, 4, 22539, 0);
				Summon(1, 3, 3, 22538, 0);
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
			if (EnemyRoundNum == 3)
			{
				Summon(1, 1, 4, 11342, 0);
				Summon(1, 2, 4, 11337, 0);
				Summon(1, 3, 3, 11333, 0);
				Summon(1, 4, 3, 11345, 0);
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
			if (EnemyRoundNum == 4)
			{
				Summon(1, 1, 4, 11339, 0);
				Summon(1, 2, 4, 11340, 0);
				Summon(1, 3, 3, 11336, 0);
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		public bool Event_4()
		{
			bool result;
			// Keyed to MyRoundNum rather than EnemyRoundNum. Each of rounds 2, 3 and 5 opens with
			// its own story before its summons.
			if (MyRoundNum == 2)
			{
				ShowStory(413001);
				Summon(0, 4, 13, 11356, 0);
				Summon(0, 5, 12, 11357, 0);
				Summon(0, 6, 14, 11358, 0);
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		public bool Event_5()
		{
			bool result;
			if (MyRoundNum == 3)
			{
				ShowStory(413002);
				Summon(0, 4, 13, 11359, 0);
				Summon(0, 5, 13, 11360, 0);
				Summon(0, 6, 14, 11361, 0);
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		public bool Event_6()
		{
			bool result;
			if (MyRoundNum == 5)
			{
				ShowStory(413003);
				Summon(0, 1, 4, 10720, 0);
				Summon(0, 2, 4, 10721, 0);
				Summon(0, 3, 3, 10723, 0);
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		public bool Event_7()
		{
			bool result;
			// Events 7 to 9 each react to a different unit number and make one change through a
			// different Adjust method, all with -1 as the last argument.
			if (UnitDestory(11401))
			{
				ShowStory(413004);
				AdjustHitRate(1, 100, -1);
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		public bool Event_8()
		{
			bool result;
			if (UnitDestory(11402))
			{
				ShowStory(413005);
				AdjustDodge(1, 200, -1);
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		public bool Event_9()
		{
			bool result;
			if (UnitDestory(14101))
			{
				ShowStory(413006);
				AdjusteDefend(1, 5, -1);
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
