/*
 * At my round 1 it shows a dialog and summons up to four units with first argument 1, skipping
 * each one whose flag is set. At enemy round 3 it shows a story and calls Retreat(1, -1).
 * Destruction events flag 13201 to 13203 and 13301 to 13306.
 */
namespace ClientLogic
{
	/// <summary>
	/// 会说话的船 医疗舱
	/// </summary>
	public class ScriptCombat_5128 : CombatEventListener
	{
		public ScriptCombat_5128()
		{
		}

		/// <summary>
		/// 第一回合召唤
		/// </summary>
		/// <returns></returns>
		public bool Event_1()
		{
			if (MyRoundNum == 1)
			{
				ShowDialog(512801);
				// These four flags are set by Event_3 and Event_6 to Event_8 here, and by
				// ScriptCombat_5141 Event_3 to Event_6. A unit destroyed in either battle is
				// therefore left out. For example, with only 13302 flagged, 13301, 13303 and 13201
				// are summoned.
				if(!ExitFlag(13301)) 
					Summon(1, 14, 2, 13301, 240);
				if (!ExitFlag(13302))
					Summon(1, 15, 3, 13302, 240);
				if (!ExitFlag(13303))
					Summon(1, 16, 5, 13303, 240);
				if (!ExitFlag(13201))
					Summon(1, 17, 6, 13201, 240);
				return true;
			}
			return false;
		}

		public bool Event_2()
		{
			if (EnemyRoundNum == 3)
			{
				ShowStory(512811);
				// This checks EnemyRoundNum, so the retreat follows the enemy's round count.
				Retreat(1, -1);
				return true;
			}
			return false;
		}

		public bool Event_3()
		{
			if (UnitDestory(13201))
			{
				AddFlag(13201);
				return true;
			}
			return false;
		}
		/// <summary>
		/// 13202, 13203 and 13304 to 13306 are not summoned here, but they still get flags when
		/// destroyed.
		/// </summary>
		public bool Event_4()
		{
			if (UnitDestory(13202))
			{
				AddFlag(13202);
				return true;
			}
			return false;
		}
		public bool Event_5()
		{
			if (UnitDestory(13203))
			{
				AddFlag(13203);
				return true;
			}
			return false;
		}
		public bool Event_6()
		{
			if (UnitDestory(13301))
			{
				AddFlag(13301);
				return true;
			}
			return false;
		}
		public bool Event_7()
		{
			if (UnitDestory(13302))
			{
				AddFlag(13302);
				return true;
			}
			return false;
		}
		public bool Event_8()
		{
			if (UnitDestory(13303))
			{
				AddFlag(13303);
				return true;
			}
			return false;
		}
		public bool Event_9()
		{
			if (UnitDestory(13304))
			{
				AddFlag(13304);
				return true;
			}
			return false;
		}
		public bool Event_10()
		{
			if (UnitDestory(13305))
			{
				AddFlag(13305);
				return true;
			}
			return false;
		}
		public bool Event_11()
		{
			if (UnitDestory(13306))
			{
				AddFlag(13306);
				return true;
			}
			return false;
		}
	}
}
