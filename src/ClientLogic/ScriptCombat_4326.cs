/*
 * Sends in groups of units: at my rounds 2 and 4 it shows a story and summons a group with first
 * argument 1, and at my round 6 it shows a story and calls Retreat(1, -1). Each summoned id has
 * its own destruction event, which shows a story and sets a flag with that id. ScriptCombat_4357
 * skips summoning any id whose flag is set.
 */
namespace ClientLogic
{
	/// <summary>
	/// 一组一组上机制怪
	/// </summary>
	public class ScriptCombat_4326 : CombatEventListener
	{
		public ScriptCombat_4326()
		{
		}

		/// <summary>
		/// 回合开始剧情
		/// </summary>
		/// <returns></returns>
		public bool Event_1()
		{
			if(MyRoundNum == 1)
			{
				ShowStory(432601);
				return true;
			}
			return false;
		}

		public bool Event_2()
		{
			if(MyRoundNum == 2)
			{
				ShowStory(432602);
				// Event_5 to Event_7 set the flags for 10180 to 10182, and ScriptCombat_4357
				// Event_1 checks them.
				Summon(1, 9, 10, 10180, 0);
				Summon(1, 9, 11, 10181, 0);
				Summon(1, 9, 12, 10182, 0);
				return true;
			}
			return false;
		}

		public bool Event_3()
		{
			if(MyRoundNum == 4)
			{
				ShowStory(432603);
				// Event_8 to Event_11 flag 10780 to 10783, and ScriptCombat_4357 Event_4 checks
				// them with ExitFlag.
				Summon(1, 1, 10, 10780, 0);
				Summon(1, 1, 11, 10781, 0);
				Summon(1, 1, 12, 10782, 0);
				Summon(1, 1, 13, 10783, 0);
				return true;
			}
			return false;
		}

		/// <summary>
		/// 6回合撤退
		/// </summary>
		/// <returns></returns>
		public bool Event_4()
		{
			if(MyRoundNum == 6)
			{
				ShowStory(432604);
				// This fires at my round 6 whether or not the summoned groups were destroyed.
				Retreat(1, -1);
				return true;
			}
			return false;
		}


		public bool Event_5()
		{
			if(UnitDestory(10180))
			{
				ShowStory(432605);
				AddFlag(10180);
				return true;
			}
			return false;
		}

		public bool Event_6()
		{
			if(UnitDestory(10181))
			{
				ShowStory(432606);
				AddFlag(10181);
				return true;
			}
			return false;
		}

		public bool Event_7()
		{
			if(UnitDestory(10182))
			{
				ShowStory(432607);
				AddFlag(10182);
				return true;
			}
			return false;
		}

		public bool Event_8()
		{
			if(UnitDestory(10780))
			{
				ShowStory(432608);
				AddFlag(10780);
				return true;
			}
			return false;
		}

		public bool Event_9()
		{
			if(UnitDestory(10781))
			{
				ShowStory(432609);
				AddFlag(10781);
				return true;
			}
			return false;
		}

		public bool Event_10()
		{
			if(UnitDestory(10782))
			{
				ShowStory(432610);
				AddFlag(10782);
				return true;
			}
			return false;
		}

		public bool Event_11()
		{
			if(UnitDestory(10783))
			{
				ShowStory(432611);
				AddFlag(10783);
				return true;
			}
			return false;
		}
	}
}
