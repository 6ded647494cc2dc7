/*
 * Runs an opening wave on MyRoundNum 1 and a second wave on EnemyRoundNum 2, plus ten events that
 * each pass to AddFlag the number UnitDestory reported. The second wave always summons 10711 and
 * 10712, but summons 10702 and 10703 only when ExitFlag is false for them. Those two numbers are
 * flagged on destruction both in ScriptCombat_4229 and here. ScriptCombat_4257 checks all ten
 * numbers flagged here before summoning.
 */
namespace ClientLogic
{
	public class ScriptCombat_4230 : CombatEventListener
	{
		public bool Event_1()
		{
			bool result;
			if (MyRoundNum == 1)
			{
				ShowStory(423001);
				Summon(0, 14, 8, 10722, 150);
				Summon(0, 9, 2, 15607, 150);
				Summon(0, 11, 1, 15607, 150);
				Summon(0, 11, 3, 15607, 150);
				Summon(0, 13, 2, 15607, 150);
				Summon(0, 13, 4, 15607, 150);
				Summon(0, 14, 13, 15607, 150);
				Summon(0, 16, 14, 15607, 150);
				Summon(0, 15, 3, 15708, 120);
				Summon(0, 16, 12, 15708, 120);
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
			if (EnemyRoundNum == 2)
			{
				ShowStory(423002);
				Summon(1, 1, 10, 10711, 0);
				Summon(1, 2, 11, 10712, 0);
				// The wave therefore has two to four units: two fixed, plus one for each of 10702
				// and 10703 whose flag check is false.
				if (!ExitFlag(10702))
				{
					Summon(1, 1, 11, 10702, 0);
				}
				if (!ExitFlag(10703))
				{
					Summon(1, 2, 12, 10703, 0);
				}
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
			if (!UnitDestory(10702))
			{
				return false;
			}
			AddFlag(10702);
			return true;
		}

		public bool Event_4()
		{
			if (!UnitDestory(10703))
			{
				return false;
			}
			AddFlag(10703);
			return true;
		}

		public bool Event_5()
		{
			if (!UnitDestory(10711))
			{
				return false;
			}
			AddFlag(10711);
			return true;
		}

		public bool Event_6()
		{
			if (!UnitDestory(10712))
			{
				return false;
			}
			AddFlag(10712);
			return true;
		}

		public bool Event_7()
		{
			// 10303, 10304, 10312, 10320, 10322 and 10323 are not summoned in this file;
			// ScriptCombat_4257.Event_3 reads their flags.
			if (!UnitDestory(10303))
			{
				return false;
			}
			AddFlag(10303);
			return true;
		}

		public bool Event_8()
		{
			if (!UnitDestory(10304))
			{
				return false;
			}
			AddFlag(10304);
			return true;
		}

		public bool Event_9()
		{
			if (!UnitDestory(10312))
			{
				return false;
			}
			AddFlag(10312);
			return true;
		}

		public bool Event_10()
		{
			if (!UnitDestory(10320))
			{
				return false;
			}
			AddFlag(10320);
			return true;
		}

		public bool Event_11()
		{
			if (!UnitDestory(10322))
			{
				return false;
			}
			AddFlag(10322);
			return true;
		}

		public bool Event_12()
		{
			if (!UnitDestory(10323))
			{
				return false;
			}
			AddFlag(10323);
			return true;
		}
	}
}
