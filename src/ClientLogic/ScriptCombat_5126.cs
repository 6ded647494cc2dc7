/*
 * At my round 1 it shows a dialog and summons 15507 with first argument 0 unless its flag is set.
 * At my round 2 it summons eight units with first argument 1. At my round 4 it shows a story and
 * calls Retreat(1, -1) with no other condition. Destruction events set flags for 11424 to 11427,
 * 11416 to 11419 and 15507.
 */
namespace ClientLogic
{
	/// <summary>
	/// 会说话的船 动力仓
	/// </summary>
	public class ScriptCombat_5126 : CombatEventListener
	{
		public ScriptCombat_5126()
		{
		}

		public bool Event_1()
		{
			if (MyRoundNum == 1)
			{
				ShowDialog(512601);
				// Flag 15507 is set when 15507 is destroyed, by Event_12 here and by
				// ScriptCombat_5127 Event_4 and ScriptCombat_5141 Event_8.
				if (!ExitFlag(15507))
				{
					Summon(0, 3, 1, 15507, 180);
				}
				return true;
			}
			return false;
		}

		public bool Event_2()
		{
			// 11424 to 11427 get flags when destroyed, though no event here summons them.
			if (UnitDestory(11424))
			{
				AddFlag(11424);
				return true;
			}
			return false;
		}
		public bool Event_3()
		{
			if (UnitDestory(11425))
			{
				AddFlag(11425);
				return true;
			}
			return false;
		}
		public bool Event_4()
		{
			if (UnitDestory(11426))
			{
				AddFlag(11426);
				return true;
			}
			return false;
		}
		public bool Event_5()
		{
			if (UnitDestory(11427))
			{
				AddFlag(11427);
				return true;
			}
			return false;
		}
		public bool Event_6()
		{
			if (UnitDestory(11416))
			{
				AddFlag(11416);
				return true;
			}
			return false;
		}
		public bool Event_7()
		{
			if (UnitDestory(11417))
			{
				AddFlag(11417);
				return true;
			}
			return false;
		}
		public bool Event_8()
		{
			if (UnitDestory(11418))
			{
				AddFlag(11418);
				return true;
			}
			return false;
		}
		public bool Event_9()
		{
			if (UnitDestory(11419))
			{
				AddFlag(11419);
				return true;
			}
			return false;
		}
		public bool Event_10()
		{
			if(MyRoundNum == 2)
			{
				ShowStory(512611);
				Summon(1, 9, 1, 11416, 240);
				Summon(1, 9, 2, 11417, 240);
				Summon(1, 9, 3, 11418, 240);
				Summon(1, 9, 4, 11419, 240);
				// 21411 to 21414 have no destruction events, so only the first four units of this
				// group get flags.
				Summon(1, 8, 1, 21411, 240);
				Summon(1, 8, 2, 21412, 240);
				Summon(1, 8, 3, 21413, 240);
				Summon(1, 8, 4, 21414, 240);
				return true;
			}
			return false;
		}
		public bool Event_11()
		{
			if(MyRoundNum == 4)
			{
				ShowStory(512612);
				Retreat(1, -1);
				return true;
			}
			return false;
		}
		public bool Event_12()
		{
			if(UnitDestory(15507))
			{
				AddFlag(15507);
				return true;
			}
			return false;
		}
	}
}
