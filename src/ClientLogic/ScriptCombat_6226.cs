/*
 * When MyRoundNum is 1, places six side-0 units with final argument 0 and side-1 units 15516 and
 * 15517, each guarded by ExitFlag on its own id. When EnemyRoundNum is 1, adds four more guarded
 * side-1 units. When EnemyRoundNum is 4, shows a story and calls Retreat(1, -1). Each of the
 * twelve destroy handlers shows a story and records the flag for its id; Event_1 and Event_2 test
 * these flags, and ScriptCombat_6241 tests six of them again.
 */
namespace ClientLogic
{
	public class ScriptCombat_6226 : CombatEventListener
	{
		//天塌下来
		//命运战胜
		//车到山前
		//血染星路
		//前路穆戈
		public bool Event_1()
		{
			if (MyRoundNum == 1)
			{
				ShowStory(622601);
				if (!ExitFlag(10755))
				{
					Summon(0, 12, 8, 10755, 0);
				}
				if (!ExitFlag(10421))
				{
					Summon(0, 12, 9, 10421, 0);
				}
				if (!ExitFlag(13864))
				{
					Summon(0, 12, 10, 13864, 0);
				}
				if (!ExitFlag(22587))
				{
					Summon(0, 12, 11, 22587, 0);
				}
				if (!ExitFlag(22588))
				{
					Summon(0, 12, 12, 22588, 0);
				}
				if (!ExitFlag(22592))
				{
					Summon(0, 12, 13, 22592, 0);
				}
				// 15516 and 15517 may already be flagged by ScriptCombat_6225's destroy handlers,
				// in which case these two calls are skipped.
				if (!ExitFlag(15516))
				{
					Summon(1, 3, 7, 15516, 210);
				}
				if (!ExitFlag(15517))
				{
					Summon(1, 4, 12, 15517, 210);
				}
				return true;
			}
			return false;
		}
		//大名鼎鼎
		//荣伊耀丘
		public bool Event_2()
		{
			if (EnemyRoundNum == 1)
			{
				ShowStory(622602);
				// In this namespace, only Event_6 to Event_9 of this class record flags for 10742
				// to 10745.
				if (!ExitFlag(10742))
				{
					Summon(1, 11, 1, 10742, 120);
				}
				if (!ExitFlag(10743))
				{
					Summon(1, 12, 1, 10743, 120);
				}
				if (!ExitFlag(10744))
				{
					Summon(1, 13, 0, 10744, 120);
				}
				if (!ExitFlag(10745))
				{
					Summon(1, 14, 0, 10745, 120);
				}
				return true;
			}
			return false;
		}
		//为时过晚
		public bool Event_3()
		{
			if (EnemyRoundNum == 4)
			{
				ShowStory(622603);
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
		//将计就计
		public bool Event_6()
		{
			if (UnitDestory(10742))
			{
				ShowStory(622606);
				AddFlag(10742);
				return true;
			}
			return false;
		}
		//瞒天过海
		public bool Event_7()
		{
			if (UnitDestory(10743))
			{
				ShowStory(622607);
				AddFlag(10743);
				return true;
			}
			return false;
		}
		//灰眼单颗神经
		public bool Event_8()
		{
			if (UnitDestory(10744))
			{
				ShowStory(622608);
				AddFlag(10744);
				return true;
			}
			return false;
		}
		//弃耳圆球后裔
		public bool Event_9()
		{
			if (UnitDestory(10745))
			{
				ShowStory(622609);
				AddFlag(10745);
				return true;
			}
			return false;
		}
		//天塌下来
		public bool Event_11()
		{
			// The six handlers from here down watch the side-0 units of Event_1. ScriptCombat_6241
			// reuses their story ids 622611 to 622616 for the same units.
			if (UnitDestory(10755))
			{
				ShowStory(622611);
				AddFlag(10755);
				return true;
			}
			return false;
		}
		//命运战胜
		public bool Event_12()
		{
			if (UnitDestory(10421))
			{
				ShowStory(622612);
				AddFlag(10421);
				return true;
			}
			return false;
		}
		//车到山前
		public bool Event_13()
		{
			if (UnitDestory(13864))
			{
				ShowStory(622613);
				AddFlag(13864);
				return true;
			}
			return false;
		}
		//血染星路
		public bool Event_14()
		{
			if (UnitDestory(22587))
			{
				ShowStory(622614);
				AddFlag(22587);
				return true;
			}
			return false;
		}
		//前路穆戈
		public bool Event_15()
		{
			if (UnitDestory(22588))
			{
				ShowStory(622615);
				AddFlag(22588);
				return true;
			}
			return false;
		}
		//大名鼎鼎
		public bool Event_16()
		{
			if (UnitDestory(22592))
			{
				ShowStory(622616);
				AddFlag(22592);
				return true;
			}
			return false;
		}
	}
}
