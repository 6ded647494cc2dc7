/*
 * At my round 1 it shows a dialog, summons two units with first argument 1 and two with 0.
 * Destroying 13622 or reaching my round 3 shows text and calls Retreat(1, -1). The other events
 * flag 13301 to 13303, 13201 and 15507 when they are destroyed.
 */
namespace ClientLogic
{
	/// <summary>
	/// 会说话的船 回魔女
	/// </summary>
	public class ScriptCombat_5141 : CombatEventListener
	{
		public ScriptCombat_5141()
		{
		}

		/// <summary>
		/// 第一回合开场剧情并召唤
		/// </summary>
		/// <returns></returns>
		public bool Event_1()
		{
			if (MyRoundNum == 1)
			{
				ShowDialog(514101);
				Summon(1, 4, 8, 15415, 240);
				Summon(1, 3, 4, 11638, 240);
				Summon(0, 1, 10, 15508, 30);
				// 15507 is summoned here with no flag check, unlike in ScriptCombat_5126 and
				// ScriptCombat_5127.
				Summon(0, 10, 13, 15507, 30);
				return true;
			}
			return false;
		}

		public bool Event_2()
		{
			if (UnitDestory(13622))
			{
				ShowDialog(514112);
				Retreat(1, -1);
				return true;
			}
			return false;
		}

		public bool Event_3()
		{
			if (UnitDestory(13301))
			{
				// These four flags are the ones ScriptCombat_5128 Event_1 checks before summoning
				// the same ids.
				AddFlag(13301);
				return true;
			}
			return false;
		}
		public bool Event_4()
		{
			if (UnitDestory(13302))
			{
				AddFlag(13302);
				return true;
			}
			return false;
		}
		public bool Event_5()
		{
			if (UnitDestory(13303))
			{
				AddFlag(13303);
				return true;
			}
			return false;
		}
		public bool Event_6()
		{
			if (UnitDestory(13201))
			{
				AddFlag(13201);
				return true;
			}
			return false;
		}
		public bool Event_7()
		{
			if(MyRoundNum == 3)
			{
				// This uses the same id 514112 as Event_2, passed to ShowStory here and to
				// ShowDialog there.
				ShowStory(514112);
				Retreat(1, -1);
				return true;
			}
			return false;
		}
		public bool Event_8()
		{
			if (UnitDestory(15507))
			{
				AddFlag(15507);
				return true;
			}
			return false;
		}
	}
}
