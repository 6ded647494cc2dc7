/*
 * Follows the same structure as ScriptCombat_5225 with other positions. Round 1 places 11075 and
 * 11076 unless they are flagged, enemy round 3 places six units unless 15509 is flagged, and
 * destruction events record flags.
 */
using ClientLogic;
using UnityEngine;

namespace ClientLogic
{
    //5226
    public class ScriptCombat_5226 : CombatEventListener
    {
        public ScriptCombat_5226()
        {
        }

        public bool Event_1()
        {
            if (this.MyRoundNum == 1)
            {
                this.ShowStory(522601);
				if (!this.ExitFlag(11075))
				{
					this.Summon(0, 10, 11, 11075, 60);
				}
				if (!this.ExitFlag(11076))
				{
					this.Summon(0, 10, 12, 11076, 60);
				}
				return true;
            }
            return false;
        }
		
        public bool Event_2()
		{
			if (this.EnemyRoundNum == 3 && !this.ExitFlag(15509))
			{
				this.ShowStory(522602);
				//第6行第12-13列，共2单位,10336
				//第6行第12-13列，共2单位,10337
				this.Summon(1, 6, 12, 10336, 0);
				this.Summon(1, 7, 12, 10337, 0);
				//第6行第13-14列，共2单位,13112
				//第6行第13-14列，共2单位,13113
				this.Summon(1, 6, 13, 13112, 0);
				this.Summon(1, 7, 13, 13113, 0);
				//第6行第13-14列，共2单位,13114
				//第6行第13-14列，共2单位,13115
				this.Summon(1, 6, 14, 13114, 0);
				this.Summon(1, 7, 14, 13115, 0);
				return true;
			}
			return false;
		}

		public bool Event_3()
		{
			// Only 10336 and 10337 of the six wave units get flags here; ScriptCombat_5257 Event_2
			// checks these flags to skip placing them.
			if (this.UnitDestory(10336))
			{
				this.AddFlag(10336);
				return true;
			}
			return false;
		}

		public bool Event_4()
		{
			if (this.UnitDestory(10337))
			{
				this.AddFlag(10337);
				return true;
			}
			return false;
		}
		
		public bool Event_5()
		{
			if (this.UnitDestory(11075))
			{
				// Reuses story ids 522503 and 522504 from ScriptCombat_5225, so destroying 11075
				// or 11076 shows the same story in either combat.
				this.ShowStory(522503);
				this.AddFlag(11075);
				return true;
			}
			return false;
		}
		
		public bool Event_6()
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
