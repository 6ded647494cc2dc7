/*
 * Shows a story at my round 1, summons three units at my round 2, and calls Retreat(1, -1) at
 * enemy round 4. Each of the three summoned ids sets a flag with its own id when destroyed.
 */
namespace ClientLogic
{
	/// <summary>
	/// 响箭第二次战斗
	/// </summary>
	public class ScriptCombat_4344 : CombatEventListener
	{
		public ScriptCombat_4344()
		{
		}

		/// <summary>
		/// 第1回合开场剧情
		/// </summary>
		/// <returns></returns>
		public bool Event_1()
		{
			if(MyRoundNum == 1)
			{
				ShowStory(434401);
				return true;
			}
			return false;
		}

		/// <summary>
		/// 第2回合开场剧情后召唤阿卫哈布
		/// </summary>
		/// <returns></returns>
		public bool Event_2()
		{
			if(MyRoundNum == 2)
			{
				ShowStory(434402);
				// ScriptCombat_4357 Event_1 skips 10723 and 10724 when their flags are set, but it
				// summons 10720 without a flag check.
				Summon(1, 1, 10, 10720, 0);
				Summon(1, 1, 11, 10723, 0);
				Summon(1, 1, 12, 10724, 0);
				return true;
			}
			return false;
		}

		/// <summary>
		/// 第4回合撤退剧情
		/// </summary>
		/// <returns></returns>
		public bool Event_3()
		{
			if(EnemyRoundNum == 4)
			{
				ShowStory(434403);
				// This checks EnemyRoundNum, while the other round checks in this class use
				// MyRoundNum.
				Retreat(1, -1);
				return true;
			}
			return false;
		}

		/// <summary>
		/// 阿卫死亡剧情
		/// </summary>
		/// <returns></returns>
		public bool Event_4()
		{
			if(UnitDestory(10720))
			{
				ShowStory(434404);
				AddFlag(10720);
				return true;
			}
			return false;
		}

		public bool Event_5()
		{
			if(UnitDestory(10723))
			{
				ShowStory(434405);
				AddFlag(10723);
				return true;
			}
			return false;
		}

		public bool Event_6()
		{
			if(UnitDestory(10724))
			{
				ShowStory(434406);
				AddFlag(10724);
				return true;
			}
			return false;
		}
	}
}
