/*
 * Works like ScriptCombat_5125 with 12719 as the key unit: a dialog at my round 1, then at my
 * round 4 a story and Retreat(1, -1) only while flag 12719 is unset. It also summons 15507 with
 * first argument 0 while its flag is unset. It flags 15507 and ids 14707 to 14712 when they are
 * destroyed.
 */
namespace ClientLogic
{
	/// <summary>
	/// 会说话的船 中枢室
	/// </summary>
	public class ScriptCombat_5127 : CombatEventListener
	{
		public ScriptCombat_5127()
		{
		}

		public bool Event_1()
		{
			if (MyRoundNum == 1)
			{
				ShowDialog(512701);
				if (!ExitFlag(15507))
				{
					// The last argument is 30 here and 180 in ScriptCombat_5126.
					Summon(0, 1, 12, 15507, 30);
				}
				return true;
			}
			return false;
		}

		public bool Event_2()
		{
			if (UnitDestory(12719))
			{
				ShowStory(512711);
				AddFlag(12719);
				return true;
			}
			return false;
		}

		public bool Event_3()
		{
			// Event_2 sets flag 12719 when 12719 is destroyed, and that turns this event off.
			if (MyRoundNum == 4 && !ExitFlag(12719))
			{
				ShowStory(512712);
				Retreat(1, -1);
				return true;
			}
			return false;
		}

		public bool Event_4()
		{
			if (UnitDestory(15507))
			{
				AddFlag(15507);
				return true;
			}
			return false;
		}

		public bool Event_7()
		{
			// This class has no Event_5 or Event_6.
			if (UnitDestory(14707))
			{
				AddFlag(14707);
				return true;
			}
			return false;
		}
		public bool Event_8()
		{
			if (UnitDestory(14708))
			{
				AddFlag(14708);
				return true;
			}
			return false;
		}
		public bool Event_9()
		{
			if (UnitDestory(14709))
			{
				AddFlag(14709);
				return true;
			}
			return false;
		}
		public bool Event_10()
		{
			if (UnitDestory(14710))
			{
				AddFlag(14710);
				return true;
			}
			return false;
		}
		public bool Event_11()
		{
			if (UnitDestory(14711))
			{
				AddFlag(14711);
				return true;
			}
			return false;
		}
		public bool Event_12()
		{
			if (UnitDestory(14712))
			{
				AddFlag(14712);
				return true;
			}
			return false;
		}
	}
}
