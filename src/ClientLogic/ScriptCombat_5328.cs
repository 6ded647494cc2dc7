/*
 * Uses the same wave logic as ScriptCombat_5327 at other positions. It adds a unit placed on round
 * 1 and shows a distinct story, from 532705 to 532710, for each of the six destruction events.
 * Both scripts use the ids 10824 to 10829, so a flag set by either one is tested by the other's
 * wave events.
 */
using ClientLogic;
using UnityEngine;

namespace ClientLogic
{
    //5328
    public class ScriptCombat_5328 : CombatEventListener
    {
        public ScriptCombat_5328()
        {
        }

        public bool Event_1()
        {
            if (this.MyRoundNum == 1)
            {
                this.ShowStory(532801);
				this.Summon(0, 3, 2, 10324, 30);
				return true;
            }
            return false;
        }
        
        public bool Event_2()
		{
			if (this.EnemyRoundNum == 2)
			{
				// If all three flags are set, no roll is made and nothing is placed, but the
				// method still returns true.
				if (!this.ExitFlag(10824) || !this.ExitFlag(10825) || !this.ExitFlag(10826))
				{
				    if (RandomEvent(50))
				    {
				        // Story 532702 is shown once per passing roll, before the placements,
				        // whichever of the three units end up placed.
				        this.ShowStory(532702);
				       	if (!this.ExitFlag(10824))
						{
							this.Summon(1, 10, 12, 10824, 0);
						}
						if (!this.ExitFlag(10825))
						{
							this.Summon(1, 10, 13, 10825, 0);
						}
						if (!this.ExitFlag(10826))
						{
							this.Summon(1, 10, 14, 10826, 0);
						}
		    			return true;
				    }
				    return true;
				}
				return true;
			}
			return false;
		}

		public bool Event_3()
		{
			if (this.EnemyRoundNum == 3)
			{
				// The second wave uses flags 10827 to 10829; each unit is placed only when its own
				// flag is missing and the 50 roll passes.
				if (!this.ExitFlag(10827) || !this.ExitFlag(10828) || !this.ExitFlag(10829))
				{
				    if (RandomEvent(50))
				    {
				        this.ShowStory(532702);
				       	if (!this.ExitFlag(10827))
						{
							this.Summon(1, 11, 12, 10827, 0);
						}
						if (!this.ExitFlag(10828))
						{
							this.Summon(1, 11, 13, 10828, 0);
						}
						if (!this.ExitFlag(10829))
						{
							this.Summon(1, 11, 14, 10829, 0);
						}
		    			return true;
				    }
				    return true;
				}
				return true;
			}
			return false;
		}

		public bool Event_5()
		{
			// Each destruction event calls ShowStory before AddFlag, so the flag is set after the
			// story call.
			if (this.UnitDestory(10824))
			{
				this.ShowStory(532705);
				this.AddFlag(10824);
				return true;
			}
			return false;
		}

		public bool Event_6()
		{
			if (this.UnitDestory(10825))
			{
				this.ShowStory(532706);
				this.AddFlag(10825);
				return true;
			}
			return false;
		}

		public bool Event_7()
		{
			if (this.UnitDestory(10826))
			{
				this.ShowStory(532707);
				this.AddFlag(10826);
				return true;
			}
			return false;
		}
		
		public bool Event_8()
		{
			if (this.UnitDestory(10827))
			{
				this.ShowStory(532708);
				this.AddFlag(10827);
				return true;
			}
			return false;
		}

		public bool Event_9()
		{
			if (this.UnitDestory(10828))
			{
				this.ShowStory(532709);
				this.AddFlag(10828);
				return true;
			}
			return false;
		}
		
		public bool Event_10()
		{
			if (this.UnitDestory(10829))
			{
				this.ShowStory(532710);
				this.AddFlag(10829);
				return true;
			}
			return false;
		}
    }
}
