/*
 * Builds waves partly from units flagged in other combats. Event_2, Event_3 and Event_4 summon
 * each listed unit only when ExitFlag is false for its number. Those are the numbers that
 * ScriptCombat_4241, 4230, 4229 and 4232 pass to AddFlag on destruction. Event_3 and Event_4 also
 * have fixed summons, while Event_1 and Event_5 summon fixed sets. The triggers are MyRoundNum 1,
 * 2, 4 and 6, and EnemyRoundNum 5.
 */
namespace ClientLogic
{
	public class ScriptCombat_4257 : CombatEventListener
	{
		public bool Event_1()
		{
			bool result;
			if (MyRoundNum == 1)
			{
				ShowStory(425701);
				Summon(1, 12, 5, 21221, 300);
				Summon(1, 11, 5, 21222, 300);
				Summon(1, 10, 6, 21223, 300);
				Summon(1, 9, 6, 21225, 300);
				Summon(1, 6, 9, 21226, 300);
				Summon(1, 5, 9, 21227, 300);
				Summon(1, 4, 10, 21228, 300);
				Summon(1, 3, 10, 21229, 300);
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
				ShowStory(425702);
				// Every summon here is flag-guarded, so with all six numbers flagged this event
				// shows only the story yet still returns true.
				if (!ExitFlag(10240))
				{
					Summon(1, 13, 0, 10240, 240);
				}
				if (!ExitFlag(10242))
				{
					Summon(1, 14, 1, 10242, 240);
				}
				if (!ExitFlag(10243))
				{
					Summon(1, 15, 1, 10243, 240);
				}
				if (!ExitFlag(10380))
				{
					Summon(1, 16, 2, 10380, 240);
				}
				if (!ExitFlag(10381))
				{
					Summon(1, 17, 2, 10381, 240);
				}
				if (!ExitFlag(10382))
				{
					Summon(1, 18, 3, 10382, 240);
				}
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
			if (MyRoundNum == 4)
			{
				ShowStory(425703);
				// Six guarded summons at second argument 19 come before six fixed ones at 17,
				// giving six to twelve units.
				if (!ExitFlag(10303))
				{
					Summon(1, 19, 8, 10303, 0);
				}
				if (!ExitFlag(10304))
				{
					Summon(1, 19, 9, 10304, 0);
				}
				if (!ExitFlag(10312))
				{
					Summon(1, 19, 10, 10312, 0);
				}
				if (!ExitFlag(10320))
				{
					Summon(1, 19, 11, 10320, 0);
				}
				if (!ExitFlag(10322))
				{
					Summon(1, 19, 12, 10322, 0);
				}
				if (!ExitFlag(10323))
				{
					Summon(1, 19, 13, 10323, 0);
				}
				Summon(1, 17, 7, 21231, 0);
				Summon(1, 17, 8, 21232, 0);
				Summon(1, 17, 9, 21233, 0);
				Summon(1, 17, 10, 21234, 0);
				Summon(1, 17, 11, 21235, 0);
				Summon(1, 17, 12, 21236, 0);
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
			if (EnemyRoundNum == 5)
			{
				ShowStory(425704);
				// Eight guarded summons and six fixed ones give six to fourteen units. 10702 and
				// 10703 may have been flagged by either ScriptCombat_4229 or ScriptCombat_4230.
				if (!ExitFlag(10711))
				{
					Summon(1, 1, 10, 10711, 60);
				}
				if (!ExitFlag(10712))
				{
					Summon(1, 2, 11, 10712, 60);
				}
				if (!ExitFlag(10713))
				{
					Summon(1, 3, 11, 10713, 60);
				}
				if (!ExitFlag(10751))
				{
					Summon(1, 4, 12, 10751, 60);
				}
				if (!ExitFlag(10752))
				{
					Summon(1, 5, 12, 10752, 60);
				}
				if (!ExitFlag(10753))
				{
					Summon(1, 6, 13, 10753, 60);
				}
				if (!ExitFlag(10702))
				{
					Summon(1, 7, 13, 10702, 60);
				}
				if (!ExitFlag(10703))
				{
					Summon(1, 8, 14, 10703, 60);
				}
				Summon(1, 9, 14, 13120, 60);
				Summon(1, 6, 12, 13212, 60);
				Summon(1, 7, 12, 13160, 60);
				Summon(1, 8, 13, 21237, 60);
				Summon(1, 9, 13, 21238, 60);
				Summon(1, 10, 14, 21239, 60);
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
			if (MyRoundNum == 6)
			{
				ShowStory(425705);
				// 10784 to 10787 come before 10780 to 10783, filling third argument 6 to 13 in
				// that order.
				Summon(0, 18, 6, 10784, 30);
				Summon(0, 18, 7, 10785, 30);
				Summon(0, 18, 8, 10786, 30);
				Summon(0, 18, 9, 10787, 30);
				Summon(0, 18, 10, 10780, 30);
				Summon(0, 18, 11, 10781, 30);
				Summon(0, 18, 12, 10782, 30);
				Summon(0, 18, 13, 10783, 30);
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
