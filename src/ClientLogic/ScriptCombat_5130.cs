/*
 * Shows a dialog at my round 1, then at enemy round 1 a dialog and three summons with first
 * argument 1. At enemy round 3 it shows a story and calls Retreat(1, -1). Events 4 to 11 flag
 * 12711 to 12717 and 12720 when they are destroyed.
 */
namespace ClientLogic
{
	/// <summary>
	/// 会说话的船 控制室
	/// </summary>
	public class ScriptCombat_5130 : CombatEventListener
	{
		public ScriptCombat_5130()
		{
		}

		public bool Event_1()
		{
			if (MyRoundNum == 1)
			{
				ShowDialog(513001);
				return true;
			}
			return false;
		}

		public bool Event_2()
		{
			if (EnemyRoundNum == 1)
			{
				ShowDialog(513003);
				// Event_9 to Event_11 flag these three ids when they are destroyed.
				Summon(1, 1, 5, 12716, 120);
				Summon(1, 1, 6, 12717, 120);
				Summon(1, 1, 7, 12720, 120);
				return true;
			}
			return false;
		}

		public bool Event_3()
		{
			if (EnemyRoundNum == 3)
			{
				ShowStory(513011);
				// The retreat happens at enemy round 3 whether or not the summoned units are still
				// alive.
				Retreat(1, -1);
				return true;
			}
			return false;
		}


		public bool Event_4()
		{
			// 12711 to 12715 are not summoned here; they get flags only when destroyed.
			if (UnitDestory(12711))
			{
				AddFlag(12711);
				return true;
			}
			return false;
		}
		public bool Event_5()
		{
			if (UnitDestory(12712))
			{
				AddFlag(12712);
				return true;
			}
			return false;
		}
		public bool Event_6()
		{
			if (UnitDestory(12713))
			{
				AddFlag(12713);
				return true;
			}
			return false;
		}
		public bool Event_7()
		{
			if (UnitDestory(12714))
			{
				AddFlag(12714);
				return true;
			}
			return false;
		}
		public bool Event_8()
		{
			if (UnitDestory(12715))
			{
				AddFlag(12715);
				return true;
			}
			return false;
		}
		public bool Event_9()
		{
			if (UnitDestory(12716))
			{
				AddFlag(12716);
				return true;
			}
			return false;
		}
		public bool Event_10()
		{
			if (UnitDestory(12717))
			{
				AddFlag(12717);
				return true;
			}
			return false;
		}
		public bool Event_11()
		{
			if (UnitDestory(12720))
			{
				AddFlag(12720);
				return true;
			}
			return false;
		}
	}
}
