/*
 * Shows an opening dialog and summons 11578 at my round 1, and summons five units at enemy round
 * 2. Dialogs follow when 11578 or 10659 is destroyed, and only 11578 gets a flag.
 */
namespace ClientLogic
{
	/// <summary>
	/// 响箭第一次战斗，进场范阿卫
	/// </summary>
	public class ScriptCombat_4342 : CombatEventListener
	{
		public ScriptCombat_4342()
		{
		}

		/// <summary>
		/// 第一回合开场剧情后召唤阿卫
		/// </summary>
		/// <returns></returns>
		public bool Event_1()
		{
			if(MyRoundNum == 1)
			{
				ShowDialog(434201);
				Summon(0, 3, 12, 11578, 330);
				return true;
			}
			return false;
		}

		/// <summary>
		/// 阿卫死亡剧情
		/// </summary>
		/// <returns></returns>
		public bool Event_2()
		{
			if(UnitDestory(11578))
			{
				ShowDialog(434221);
				// This flag makes ScriptCombat_4343 skip its 11578 summon and makes
				// ScriptCombat_4325 skip its whole round-1 event.
				AddFlag(11578);
				return true;
			}
			return false;
		}

		/// <summary>
		/// 徽章队长死亡剧情
		/// </summary>
		/// <returns></returns>
		public bool Event_3()
		{
			// No flag is set for 10659.
			if(UnitDestory(10659) )
			{
				ShowDialog(434231);
				return true;
			}
			return false;
		}

		
		/// <summary>
		/// 第2回合召唤小蘑菇
		/// </summary>
		/// <returns></returns>
		public bool Event_4()
		{
			if(EnemyRoundNum == 2)
			{
				// The first three summons use last argument 270 and the last two use 0.
				Summon(1, 1, 5, 22032, 270);
				Summon(1, 1, 7, 22033, 270);
				Summon(1, 1, 9, 22034, 270);
				Summon(1, 7, 13, 22035, 0);
				Summon(1, 9, 13, 22036, 0);
				return true;
			}
			return false;
		}
	}
}
