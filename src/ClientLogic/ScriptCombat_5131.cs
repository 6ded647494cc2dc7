/*
 * Shows a dialog and summons 11301 at my round 1. When EnemyUnitNum drops to 2 or fewer, it shows
 * a dialog and calls Retreat(1, -1). Destroying 11301 sets its flag and calls Retreat(0, -1).
 */
namespace ClientLogic
{
	/// <summary>
	/// 会说话的船 船长室
	/// </summary>
	public class ScriptCombat_5131 : CombatEventListener
	{
		public ScriptCombat_5131()
		{
		}

		public bool Event_1()
		{
			if (MyRoundNum == 1)
			{
				ShowDialog(513101);
				// The flag is cleared before the summon, and Event_3 sets it again only if 11301
				// is destroyed in this battle.
				RemoveFlag(11301);
				Summon(0, 1, 8, 11301, 60);
				return true;
			}
			return false;
		}

		public bool Event_2()
		{
			// For example, with three enemy units left this stays false; at two it fires.
			if (EnemyUnitNum <= 2)
			{
				ShowDialog(513111);
				Retreat(1, -1);
				return true;
			}
			return false;
		}


		public bool Event_3()
		{
			if (UnitDestory(11301))
			{
				ShowDialog(513121);
				AddFlag(11301);
				Retreat(0, -1);
				return true;
			}
			return false;
		}
	}
}
