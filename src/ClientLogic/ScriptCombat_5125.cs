/*
 * Shows a dialog at my round 1. At my round 4 it shows a story and calls Retreat(1, -1), but only
 * if flag 12718 is unset. Event_2 sets that flag when 12718 is destroyed, so destroying 12718
 * earlier stops the retreat. The remaining events only flag ids 14673 to 14677 when they are
 * destroyed.
 */
namespace ClientLogic
{
	/// <summary>
	/// 会说话的船 管理室
	/// </summary>
	public class ScriptCombat_5125 : CombatEventListener
	{
		public ScriptCombat_5125()
		{
		}

		public bool Event_1()
		{
			if(MyRoundNum == 1)
			{
				ShowDialog(512501);
				return true;
			}
			return false;
		}

		public bool Event_2()
		{
			if (UnitDestory(12718))
			{
				ShowStory(512511);
				AddFlag(12718);
				return true;
			}
			return false;
		}
		public bool Event_3()
		{
			if (UnitDestory(14673))
			{
				// This class does not summon any of 14673 to 14677.
				AddFlag(14673);
				return true;
			}
			return false;
		}
		public bool Event_4()
		{
			if (UnitDestory(14674))
			{
				AddFlag(14674);
				return true;
			}
			return false;
		}
		public bool Event_5()
		{
			if (UnitDestory(14675))
			{
				AddFlag(14675);
				return true;
			}
			return false;
		}
		public bool Event_6()
		{
			if (UnitDestory(14676))
			{
				AddFlag(14676);
				return true;
			}
			return false;
		}
		public bool Event_7()
		{
			if (UnitDestory(14677))
			{
				AddFlag(14677);
				return true;
			}
			return false;
		}
		public bool Event_8()
		{
			if (MyRoundNum == 4 && !ExitFlag(12718))
			{
				ShowStory(512512);
				Retreat(1, -1);
				return true;
			}
			return false;
		}
	}
}
