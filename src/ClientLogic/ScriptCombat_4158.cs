/*
 * Builds a combat whose enemy roster depends on flags. On MyRoundNum 1, Event_1 summons each
 * listed unit only when ExitFlag is false for that unit's number. Many of those numbers are the
 * ones ScriptCombat_4157 passes to AddFlag after a destruction. Later rounds add more waves, again
 * partly guarded by flags, and round 7 changes hit rate and dodge for both first-argument values.
 */
namespace ClientLogic
{
	public class ScriptCombat_4158 : CombatEventListener
	{
		public bool Event_1()
		{
			bool result;
			if (MyRoundNum == 1)
			{
				ShowStory(415801);
				// The same number is both the flag checked and the unit summoned, so each flag
				// suppresses exactly one summon.
				if (!ExitFlag(10707))
				{
					Summon(1, 11, 7, 10707, 240);
				}
				if (!ExitFlag(10708))
				{
					Summon(1, 10, 7, 10708, 240);
				}
				if (!ExitFlag(10709))
				{
					Summon(1, 9, 6, 10709, 240);
				}
				if (!ExitFlag(10710))
				{
					Summon(1, 8, 6, 10710, 240);
				}
				if (!ExitFlag(10701))
				{
					Summon(1, 7, 5, 10701, 240);
				}
				if (!ExitFlag(10702))
				{
					Summon(1, 6, 5, 10702, 240);
				}
				if (!ExitFlag(10703))
				{
					Summon(1, 5, 4, 10703, 270);
				}
				if (!ExitFlag(10316))
				{
					Summon(1, 4, 5, 10316, 300);
				}
				if (!ExitFlag(10317))
				{
					Summon(1, 3, 5, 10317, 300);
				}
				if (!ExitFlag(10318))
				{
					Summon(1, 2, 6, 10318, 300);
				}
				if (!ExitFlag(10319))
				{
					Summon(1, 1, 6, 10319, 300);
				}
				if (!ExitFlag(10315))
				{
					Summon(1, 0, 7, 10315, 300);
				}
				if (!ExitFlag(10206))
				{
					Summon(1, 8, 2, 10206, 240);
				}
				if (!ExitFlag(10314))
				{
					Summon(1, 11, 3, 10314, 240);
				}
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		public bool Event_2()
		{
			bool result;
			if (MyRoundNum == 2)
			{
				ShowStory(415802);
				Summon(0, 6, 12, 10229, 300);
				Summon(0, 5, 12, 10231, 300);
				Summon(0, 4, 13, 10232, 300);
				Summon(0, 10, 12, 10234, 300);
				Summon(0, 9, 12, 10236, 300);
				Summon(0, 8, 13, 10237, 300);
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		public bool Event_3()
		{
			bool result;
			if (MyRoundNum == 3)
			{
				ShowStory(415803);
				// The first four summons run unconditionally and the next four depend on flags, so
				// this wave has between four and eight units.
				Summon(1, 15, 10, 10305, 180);
				Summon(1, 15, 9, 10306, 180);
				Summon(1, 15, 6, 10301, 180);
				Summon(1, 15, 3, 10304, 180);
				if (!ExitFlag(10313))
				{
					Summon(1, 15, 7, 10313, 180);
				}
				if (!ExitFlag(10302))
				{
					Summon(1, 15, 5, 10302, 180);
				}
				if (!ExitFlag(10303))
				{
					Summon(1, 15, 4, 10303, 180);
				}
				if (!ExitFlag(10308))
				{
					Summon(1, 15, 8, 10308, 180);
				}
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		public bool Event_4()
		{
			bool result;
			if (MyRoundNum == 5)
			{
				ShowStory(415804);
				// Three flag-guarded summons plus five fixed ones give a wave of five to eight
				// units.
				if (!ExitFlag(10202))
				{
					Summon(1, 16, 10, 10202, 180);
				}
				if (!ExitFlag(10204))
				{
					Summon(1, 16, 9, 10204, 180);
				}
				if (!ExitFlag(10205))
				{
					Summon(1, 16, 8, 10205, 180);
				}
				Summon(1, 16, 7, 10210, 180);
				Summon(1, 16, 6, 10310, 180);
				Summon(1, 16, 5, 10321, 180);
				Summon(1, 16, 4, 10203, 180);
				Summon(1, 16, 3, 10211, 180);
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		public bool Event_5()
		{
			bool result;
			if (MyRoundNum == 7)
			{
				ShowStory(415805);
				// Applies the same pair of changes to both first-argument values 0 and 1: +100 to
				// hit rate and -100 to dodge.
				AdjustHitRate(0, 100, -1);
				AdjustDodge(0, -100, -1);
				AdjustHitRate(1, 100, -1);
				AdjustDodge(1, -100, -1);
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}
	}
}
