/*
 * Round 1 places three units. Round 2 shows story 532503, which ScriptCombat_5325 also uses, and
 * places 10727 to 10730 unless they are flagged. Enemy round 4 shows a story and calls Retreat(1,
 * -1). Destruction events only record flags for the four round-2 units.
 */
using ClientLogic;
using UnityEngine;

namespace ClientLogic
{
    //5326
    public class ScriptCombat_5326 : CombatEventListener
    {
        public ScriptCombat_5326()
        {
        }

        public bool Event_1()
        {
            if (this.MyRoundNum == 1)
            {
                this.ShowStory(532601);
				this.Summon(0, 12, 1, 13612, 90);
				this.Summon(0, 13, 0, 22552, 90);
				this.Summon(0, 13, 1, 22557, 90);
				return true;
            }
            return false;
        }
		
		public bool Event_3()
		{
			if (this.MyRoundNum == 2)
			{
				this.ShowStory(532503);
				// For example, if flag 10728 is set, only 10727, 10729 and 10730 are placed.
				if (!this.ExitFlag(10727))
				{
					this.Summon(1, 5, 11, 10727, 0);
				}
				if (!this.ExitFlag(10728))
				{
					this.Summon(1, 5, 12, 10728, 0);
				}
				if (!this.ExitFlag(10729))
				{
					this.Summon(1, 5, 13, 10729, 0);
				}
				if (!this.ExitFlag(10730))
				{
					this.Summon(1, 5, 14, 10730, 0);
				}
				return true;
			}
			return false;
		}

		public bool Event_4()
		{
			if (this.EnemyRoundNum == 4)
			{
				this.ShowStory(532604);
				Retreat(1, -1);
				return true;
			}
			return false;
		}

		public bool Event_5()
		{
			// Unlike in ScriptCombat_5325, these events set flags without showing a story.
			if (this.UnitDestory(10727))
			{
				this.AddFlag(10727);
				return true;
			}
			return false;
		}

		public bool Event_6()
		{
			if (this.UnitDestory(10728))
			{
				this.AddFlag(10728);
				return true;
			}
			return false;
		}

		public bool Event_7()
		{
			if (this.UnitDestory(10729))
			{
				this.AddFlag(10729);
				return true;
			}
			return false;
		}
		
		public bool Event_8()
		{
			if (this.UnitDestory(10730))
			{
				this.AddFlag(10730);
				return true;
			}
			return false;
		}
    }
}
