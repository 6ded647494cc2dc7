/*
 * Places 11075 and 11076 on round 1 unless they are already flagged. On destruction it flags 10345
 * through 10348 and the two round-1 units.
 */
using ClientLogic;
using UnityEngine;

namespace ClientLogic
{
    //5227
    public class ScriptCombat_5227 : CombatEventListener
    {
        public ScriptCombat_5227()
        {
        }

        public bool Event_1()
        {
            if (this.MyRoundNum == 1)
            {
                this.ShowStory(522701);
				if (!this.ExitFlag(11075))
				{
					this.Summon(0, 3, 9, 11075, 0);
				}
				if (!this.ExitFlag(11076))
				{
					this.Summon(0, 3, 10, 11076, 0);
				}
				return true;
            }
            return false;
        }
		

		public bool Event_3()
		{
			// ScriptCombat_5257 Event_4 checks the four flags set by Event_3 to Event_6 before
			// placing 10345 to 10348; this script never places those units itself.
			if (this.UnitDestory(10345))
			{
				this.AddFlag(10345);
				return true;
			}
			return false;
		}

		public bool Event_4()
		{
			if (this.UnitDestory(10346))
			{
				this.AddFlag(10346);
				return true;
			}
			return false;
		}
		
		public bool Event_5()
		{
			if (this.UnitDestory(10347))
			{
				this.AddFlag(10347);
				return true;
			}
			return false;
		}
		
		public bool Event_6()
		{
			if (this.UnitDestory(10348))
			{
				this.AddFlag(10348);
				return true;
			}
			return false;
		}
		
		public bool Event_7()
		{
			if (this.UnitDestory(11075))
			{
				// Uses the same story and flag pair as the other scripts that place 11075.
				this.ShowStory(522503);
				this.AddFlag(11075);
				return true;
			}
			return false;
		}
		
		public bool Event_8()
		{
			if (this.UnitDestory(11076))
			{
				this.ShowStory(522504);
				this.AddFlag(11076);
				return true;
			}
			return false;
		}
    }
}
