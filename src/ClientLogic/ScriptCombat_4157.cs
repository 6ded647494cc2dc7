/*
 * Reacts to units being destroyed. Each of four units, 10707 to 10710, brings a story and a wave
 * of summons, and its number is passed to AddFlag. Events 11 to 17 only show a story and flag
 * further numbers. Events 5 and 6 test the combined state of the four tracked units, and Event_9
 * retreats by round count. ScriptCombat_4158 checks these same numbers with ExitFlag before
 * summoning, which links the two combats.
 */
namespace ClientLogic
{
	public class ScriptCombat_4157 : CombatEventListener
	{
		public bool Event_1()
		{
			bool result;
			if (UnitDestory(10708))
			{
				ShowStory(415701);
				Summon(1, 2, 4, 22542, 0);
				Summon(1, 3, 4, 22533, 0);
				Summon(1, 4, 5, 22534, 0);
				Summon(1, 5, 5, 22540, 0);
				Summon(1, 6, 6, 22541, 0);
				// The flag number equals the destroyed unit number; ScriptCombat_4158.Event_1
				// checks ExitFlag(10708) before summoning that unit.
				AddFlag(10708);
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
			if (UnitDestory(10707))
			{
				ShowStory(415702);
				Summon(1, 2, 3, 10317, 0);
				Summon(1, 3, 3, 10318, 0);
				Summon(1, 4, 4, 10319, 0);
				Summon(1, 5, 4, 10316, 0);
				AddFlag(10707);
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
			if (UnitDestory(10709))
			{
				ShowStory(415703);
				Summon(1, 4, 3, 10701, 0);
				Summon(1, 5, 2, 10702, 0);
				Summon(1, 6, 2, 10703, 0);
				AddFlag(10709);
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
			if (UnitDestory(10710))
			{
				ShowStory(415704);
				Summon(1, 2, 6, 11332, 0);
				Summon(1, 3, 6, 11331, 0);
				Summon(1, 4, 7, 11343, 0);
				Summon(1, 5, 7, 11334, 0);
				Summon(1, 6, 8, 11335, 0);
				AddFlag(10710);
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
			// True only when 10710 is the one tracked unit not yet destroyed. For example, 10707,
			// 10708 and 10709 destroyed with 10710 remaining passes, while all four destroyed
			// fails on the last test.
			if (UnitDestory(10707) && UnitDestory(10708) && UnitDestory(10709) && !UnitDestory(10710))
			{
				ShowStory(415705);
				// The last argument is the number of the remaining unit, where most other Adjust
				// calls in these scripts pass -1.
				AdjustHitRate(1, 100, 10710);
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		public bool Event_6()
		{
			bool result;
			// Mirror of Event_5 with 10707 as the one unit not destroyed.
			if (!UnitDestory(10707) && UnitDestory(10708) && UnitDestory(10709) && UnitDestory(10710))
			{
				ShowStory(415706);
				AdjustDodge(1, 100, 10707);
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		public bool Event_9()
		{
			bool result;
			// Uses >= rather than ==, so the condition stays true on round 8 and on every later
			// round.
			if (MyRoundNum >= 8)
			{
				ShowStory(415707);
				Retreat(1, -1);
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		public bool Event_11()
		{
			// Events 11 to 17 use an early return but give the same results as the if/else form
			// above.
			if (!UnitDestory(10316))
			{
				return false;
			}
			ShowStory(415711);
			AddFlag(10316);
			return true;
		}

		public bool Event_12()
		{
			if (!UnitDestory(10317))
			{
				return false;
			}
			ShowStory(415712);
			AddFlag(10317);
			return true;
		}

		public bool Event_13()
		{
			if (!UnitDestory(10318))
			{
				return false;
			}
			ShowStory(415713);
			AddFlag(10318);
			return true;
		}

		public bool Event_14()
		{
			if (!UnitDestory(10319))
			{
				return false;
			}
			ShowStory(415714);
			AddFlag(10319);
			return true;
		}

		public bool Event_15()
		{
			if (!UnitDestory(10701))
			{
				return false;
			}
			ShowStory(415715);
			AddFlag(10701);
			return true;
		}

		public bool Event_16()
		{
			if (!UnitDestory(10702))
			{
				return false;
			}
			ShowStory(415716);
			AddFlag(10702);
			return true;
		}

		public bool Event_17()
		{
			if (!UnitDestory(10703))
			{
				return false;
			}
			ShowStory(415717);
			AddFlag(10703);
			return true;
		}
	}
}
