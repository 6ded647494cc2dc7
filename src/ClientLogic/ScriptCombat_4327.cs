/*
 * Follows the same shape as ScriptCombat_4326 with other ids. It shows stories and summons groups
 * with first argument 1 at my rounds 2 and 4. Each summoned id has a destruction event that shows
 * a story and sets a flag with that id, and Event_11 calls Retreat(1, -1) at my round 6.
 */
namespace ClientLogic
{
	public class ScriptCombat_4327 : CombatEventListener
	{
		public ScriptCombat_4327()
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
				ShowStory(432701);
				return true;
			}
			return false;
		}

		public bool Event_2()
		{
			if(MyRoundNum == 2)
			{
				ShowStory(432702);
				// ScriptCombat_4357 Event_1 checks the flags of 10721, 10725 and 10726 before it
				// summons them.
				Summon(1, 7, 12, 10721, 0);
				Summon(1, 7, 13, 10725, 0);
				Summon(1, 7, 14, 10726, 0);
				return true;
			}
			return false;
		}

		public bool Event_3()
		{
			if(MyRoundNum == 4)
			{
				ShowStory(432703);
				// ScriptCombat_4357 does not test the flags of 10727 to 10730.
				Summon(1, 9, 11, 10727, 0);
				Summon(1, 9, 12, 10728, 0);
				Summon(1, 9, 13, 10729, 0);
				Summon(1, 9, 14, 10730, 0);
				return true;
			}
			return false;
		}

		public bool Event_4()
		{
			if(UnitDestory(10721))
			{
				ShowStory(432704);
				AddFlag(10721);
				return true;
			}
			return false;
		}
		public bool Event_5()
		{
			if(UnitDestory(10725))
			{
				ShowStory(432705);
				AddFlag(10725);
				return true;
			}
			return false;
		}
		public bool Event_6()
		{
			if(UnitDestory(10726))
			{
				ShowStory(432706);
				AddFlag(10726);
				return true;
			}
			return false;
		}
		public bool Event_7()
		{
			if(UnitDestory(10727))
			{
				ShowStory(432707);
				AddFlag(10727);
				return true;
			}
			return false;
		}
		public bool Event_8()
		{
			if(UnitDestory(10728))
			{
				ShowStory(432708);
				AddFlag(10728);
				return true;
			}
			return false;
		}
		public bool Event_9()
		{
			if(UnitDestory(10729))
			{
				ShowStory(432709);
				AddFlag(10729);
				return true;
			}
			return false;
		}
		public bool Event_10()
		{
			if(UnitDestory(10730))
			{
				ShowStory(432710);
				AddFlag(10730);
				return true;
			}
			return false;
		}

		public bool Event_11()
		{
			// This depends only on the round number, so it fires at my round 6 no matter which
			// destruction events above have run.
			if(MyRoundNum == 6)
			{
				ShowStory(432711);
				Retreat(1, -1);
				return true;
			}
			return false;
		}
	}
}
