/*
 * Shows a dialog at my round 1, then a story and Retreat(1, -1) at enemy round 3. The remaining
 * events each set a flag with the unit's own id when one of eight ids is destroyed, and do nothing
 * else.
 */
namespace ClientLogic
{
	/// <summary>
	/// 会说话的船 指挥室
	/// </summary>
	public class ScriptCombat_5129 : CombatEventListener
	{
		public ScriptCombat_5129()
		{
		}

		public bool Event_1()
		{
			if(MyRoundNum == 1)
			{
				ShowDialog(512901);
				return true;
			}
			return false;
		}

		public bool Event_2()
		{
			// The retreat has no condition other than the round number.
			if (EnemyRoundNum == 3)
			{
				ShowStory(512911);
				Retreat(1, -1);
				return true;
			}
			return false;
		}

		public bool Event_10()
		{
			// This class summons none of these ids, and it has no Event_3 to Event_9.
			if (UnitDestory(10719))
			{
				AddFlag(10719);
				return true;
			}
			return false;
		}
		public bool Event_11()
		{
			if (UnitDestory(13621))
			{
				AddFlag(13621);
				return true;
			}
			return false;
		}
		public bool Event_12()
		{
			if (UnitDestory(10742))
			{
				AddFlag(10742);
				return true;
			}
			return false;
		}
		public bool Event_13()
		{
			if (UnitDestory(10743))
			{
				AddFlag(10743);
				return true;
			}
			return false;
		}
		public bool Event_14()
		{
			if (UnitDestory(10739))
			{
				AddFlag(10739);
				return true;
			}
			return false;
		}
		public bool Event_15()
		{
			if (UnitDestory(10740))
			{
				AddFlag(10740);
				return true;
			}
			return false;
		}
		public bool Event_16()
		{
			if (UnitDestory(10746))
			{
				AddFlag(10746);
				return true;
			}
			return false;
		}
		public bool Event_17()
		{
			if (UnitDestory(10747))
			{
				AddFlag(10747);
				return true;
			}
			return false;
		}
	}
}
