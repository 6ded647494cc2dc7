/*
 * Places one unit on each of rounds 1 and 2, and units 10727 to 10730 on round 3. On enemy round 5
 * it shows a story and calls Retreat(1, -1). Destroying any of the four round-3 units shows that
 * unit's own story and sets a flag with the same id.
 */
using ClientLogic;
using UnityEngine;

namespace ClientLogic
{
    //5325
    public class ScriptCombat_5325 : CombatEventListener
    {
        public ScriptCombat_5325()
        {
        }

        public bool Event_1()
        {
            if (this.MyRoundNum == 1)
            {
                this.ShowStory(532501);
				this.Summon(0, 11, 3, 22606, 330);
				return true;
            }
            return false;
        }
		
        public bool Event_2()
		{
			if (this.MyRoundNum == 2)
			{
				this.ShowStory(532502);
				//第1行第6列，共1单位,10754
				this.Summon(0, 1, 1, 10754, 240);
				return true;
			}
			return false;
		}
		
		public bool Event_3()
		{
			if (this.MyRoundNum == 3)
			{
				this.ShowStory(532503);
				// These four units are placed unconditionally; ScriptCombat_5326 Event_3 checks
				// their flags and skips any unit that is flagged.
				this.Summon(1, 8, 13, 10727, 0);
				this.Summon(1, 8, 14, 10728, 0);
				this.Summon(1, 9, 13, 10729, 0);
				this.Summon(1, 9, 14, 10730, 0);
				return true;
			}
			return false;
		}

		public bool Event_4()
		{
			if (this.EnemyRoundNum == 5)
			{
				this.ShowStory(532504);
				Retreat(1, -1);
				return true;
			}
			return false;
		}

		public bool Event_5()
		{
			// Each of Event_5 to Event_8 pairs one unit id with its own story id, from 532505 to
			// 532508.
			if (UnitDestory(10727))
			{
				this.ShowStory(532505);
				AddFlag(10727);
				return true;
			}
			return false;
		}

		public bool Event_6()
		{
			if (UnitDestory(10728))
			{
				this.ShowStory(532506);
				AddFlag(10728);
				return true;
			}
			return false;
		}

		public bool Event_7()
		{
			if (UnitDestory(10729))
			{
				this.ShowStory(532507);
				AddFlag(10729);
				return true;
			}
			return false;
		}
		
		public bool Event_8()
		{
			if (UnitDestory(10730))
			{
				this.ShowStory(532508);
				AddFlag(10730);
				return true;
			}
			return false;
		}
    }
}
