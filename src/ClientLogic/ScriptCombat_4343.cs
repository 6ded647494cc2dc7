/*
 * At my round 1 it shows a story and summons 11274, plus 11578 unless flag 11578 is set.
 * Destroying 15315 shows a story and calls Retreat(1, -1). Destroying 11578 sets its flag.
 */
namespace ClientLogic
{
	/// <summary>
	/// 响箭第二次战斗
	/// </summary>
	public class ScriptCombat_4343 : CombatEventListener
	{
		public ScriptCombat_4343()
		{
		}

		/// <summary>
		/// 第1回合开场剧情后召唤货娘
		/// </summary>
		/// <returns></returns>
		public bool Event_1()
		{
			if(MyRoundNum == 1)
			{
				ShowStory(434301);
				Summon(0, 5, 8, 11274, 270);
				// The flag comes from Event_3 here or from ScriptCombat_4342 Event_2.
				if(!ExitFlag(11578))
				{ 
					Summon(0, 1, 7, 11578, 0);
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// 天使台死剧情
		/// </summary>
		/// <returns></returns>
		public bool Event_2()
		{
			if(UnitDestory(15315))
			{
				ShowStory(434302);
				Retreat(1, -1);
				return true;
			}
			return false;
		}

		/// <summary>
		/// 阿卫死亡剧情
		/// </summary>
		/// <returns></returns>
		public bool Event_3()
		{
			if(UnitDestory(11578))
			{
				ShowDialog(434221);
				// This uses the same dialog id as ScriptCombat_4342 Event_2.
				AddFlag(11578);
				return true;
			}
			return false;
		}
	}
}
