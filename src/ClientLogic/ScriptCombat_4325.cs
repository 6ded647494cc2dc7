/*
 * Runs a battle from round numbers and unit destruction. At my rounds 1, 4 and 5 and at enemy
 * round 2 it shows a story or dialog and summons a group. Every later event watches one unit id
 * through UnitDestory. When that unit is destroyed, most events summon the same id again with
 * first argument 0 at a fixed cell, so units that Event_2 and Event_3 bring in with first argument
 * 1 come back with 0. Events 30 to 34 also call AddFlag with the unit's id, and ScriptCombat_4357
 * reads those flags with ExitFlag to pick what it summons.
 */
namespace ClientLogic
{
	public class ScriptCombat_4325 : CombatEventListener
	{
		public ScriptCombat_4325()
		{
		}

		/// <summary>
		/// 第一回合开始一段剧情后召唤阿卫
		/// </summary>
		/// <returns></returns>
		public bool Event_1()
		{
			// The whole event is skipped once flag 11578 exists, including the 11579 summon.
			// ScriptCombat_4342 Event_2 and ScriptCombat_4343 Event_3 set that flag when unit
			// 11578 is destroyed.
			if (MyRoundNum == 1 && !ExitFlag(11578))
			{
				ShowDialog(432501);
				Summon(0, 4, 12, 11578, 300);
				Summon(0, 3, 12, 11579, 300);
				return true;
			}
			return false;
		}

		public bool Event_2()
		{
			if(EnemyRoundNum == 2)
			{
				ShowStory(432511);
				// Event_26 to Event_29 watch these four ids and summon each destroyed one again
				// with first argument 0, in cells (1,9) to (2,10).
				Summon(1, 11, 0, 10250, 120);
				Summon(1, 12, 0, 10251, 120);
				Summon(1, 12, 1, 10252, 120);
				Summon(1, 13, 0, 10253, 120);
				return true;
			}
			return false;
		}

		public bool Event_3()
		{
			if(MyRoundNum == 4)
			{
				ShowStory(432512);
				// Event_30 to Event_33 watch ids 10770 to 10773; each one summons its unit again
				// with first argument 0 and sets a flag for that id.
				Summon(1,16,1, 10770, 120);
				Summon(1,16,2, 10771, 120);
				Summon(1,17,1, 10772, 120);
				Summon(1,17,2, 10773, 120);
				return true;
			}
			return false;
		}

		public bool Event_4()
		{
			if(MyRoundNum == 5)
			{
				ShowStory(432513);
				// Event_34 watches 10392 and only sets its flag; no event in this class watches
				// 10393.
				Summon(1,18,4, 10392, 120);
				Summon(1,19,3, 10393, 120);
				return true;
			}
			return false;
		}

		public bool Event_10()
		{
			// Events 10 to 19 share one pattern for ids 22000 to 22009: each destroyed unit is
			// summoned again under its own id with first argument 0, two ids per x from 7 to 11,
			// at y 13 and 14. Only 22000 shows a story, and no event here summons these ids first.
			if(UnitDestory(22000))
			{
				ShowStory(432514);
				Summon(0, 7, 13, 22000, 300);
				return true;
			}
			return false;
		}

		public bool Event_11()
		{
			if(UnitDestory(22001))
			{
				Summon(0, 7, 14, 22001, 300);
				return true;
			}
			return false;
		}

		public bool Event_12()
		{
			if(UnitDestory(22002))
			{
				Summon(0, 8, 13, 22002, 300);
				return true;
			}
			return false;
		}

		public bool Event_13()
		{
			if(UnitDestory(22003))
			{
				Summon(0, 8, 14, 22003, 300);
				return true;
			}
			return false;
		}

		public bool Event_14()
		{
			if(UnitDestory(22004))
			{
				Summon(0, 9, 13, 22004, 300);
				return true;
			}
			return false;
		}

		public bool Event_15()
		{
			if(UnitDestory(22005))
			{
				Summon(0, 9, 14, 22005, 300);
				return true;
			}
			return false;
		}

		public bool Event_16()
		{
			if(UnitDestory(22006))
			{
				Summon(0, 10, 13, 22006, 300);
				return true;
			}
			return false;
		}

		public bool Event_17()
		{
			if(UnitDestory(22007))
			{
				Summon(0, 10, 14, 22007, 300);
				return true;
			}
			return false;
		}

		public bool Event_18()
		{
			if(UnitDestory(22008))
			{
				Summon(0, 11, 13, 22008, 300);
				return true;
			}
			return false;
		}

		public bool Event_19()
		{
			if(UnitDestory(22009))
			{
				Summon(0, 11, 14, 22009, 300);
				return true;
			}
			return false;
		}

		/// <summary>
		/// 具体个人召唤
		/// </summary>
		/// <returns></returns>
		public bool Event_20()
		{
			// Events 20 to 25 repeat the pattern for 10678, 10679 and 10166 to 10169, filling x 12
			// to 13 and y 12 to 14; only this first one shows a story.
			if(UnitDestory(10678))
			{
				ShowStory(432515);
				Summon(0, 12, 12, 10678, 300);
				return true;
			}
			return false;
		}

		public bool Event_21()
		{
			if(UnitDestory(10679))
			{
				Summon(0, 13, 12, 10679, 300);
				return true;
			}
			return false;
		}

		public bool Event_22()
		{
			if(UnitDestory(10166))
			{
				Summon(0, 12, 13, 10166, 300);
				return true;
			}
			return false;
		}

		public bool Event_23()
		{
			if(UnitDestory(10167))
			{
				Summon(0, 13, 13, 10167, 300);
				return true;
			}
			return false;
		}

		public bool Event_24()
		{
			if(UnitDestory(10168))
			{
				Summon(0, 12, 14, 10168, 300);
				return true;
			}
			return false;
		}

		public bool Event_25()
		{
			if(UnitDestory(10169))
			{
				Summon(0, 13, 14, 10169, 300);
				return true;
			}
			return false;
		}

		public bool Event_26()
		{
			if(UnitDestory(10250))
			{
				ShowStory(432516);
				// This story is shown only for the first of the four ids from Event_2; Events 27
				// to 29 summon without a story.
				Summon(0, 1, 9, 10250, 300);
				return true;
			}
			return false;
		}

		public bool Event_27()
		{
			if(UnitDestory(10251))
			{
				Summon(0, 2, 9, 10251, 300);
				return true;
			}
			return false;
		}

		public bool Event_28()
		{
			if(UnitDestory(10252))
			{
				Summon(0, 1, 10, 10252, 300);
				return true;
			}
			return false;
		}

		public bool Event_29()
		{
			if(UnitDestory(10253))
			{
				Summon(0, 2, 10, 10253, 300);
				return true;
			}
			return false;
		}

		public bool Event_30()
		{
			if(UnitDestory(10770))
			{
				ShowStory(432517);
				Summon(0, 1, 11, 10770, 300);
				// This flag lets ScriptCombat_4357 Event_2 summon 10770 at my round 3; Events 31
				// to 33 do the same for 10771 to 10773.
				AddFlag(10770);
				return true;
			}
			return false;
		}

		public bool Event_31()
		{
			if(UnitDestory(10771))
			{
				Summon(0, 2, 11, 10771, 300);
				AddFlag(10771);
				return true;
			}
			return false;
		}

		public bool Event_32()
		{
			if(UnitDestory(10772))
			{
				Summon(0, 1, 12, 10772, 300);
				AddFlag(10772);
				return true;
			}
			return false;
		}

		public bool Event_33()
		{
			if(UnitDestory(10773))
			{
				Summon(0, 2, 12, 10773, 300);
				AddFlag(10773);
				return true;
			}
			return false;
		}

		public bool Event_34()
		{
			if(UnitDestory(10392))
			{
				ShowStory(432518);
				// No summon follows here; the flag alone lets ScriptCombat_4357 Event_3 bring in
				// 10392 at my round 5.
				AddFlag(10392);
				return true;
			}
			return false;
		}
	}
}
