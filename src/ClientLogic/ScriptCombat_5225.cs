/*
 * Places units 11075 and 11076 on round 1 unless they are flagged, and sends a ten-unit wave on
 * enemy round 3 unless 15509 is flagged. It also flags units as they are destroyed. The
 * destruction events set the flags that the placement checks read, so a round-1 run that sees the
 * flag for 11075 or 11076 skips that unit. Flag 15509 is set in ScriptCombat_5228 when unit 15509
 * is destroyed.
 */
using ClientLogic;
using UnityEngine;

namespace ClientLogic
{
    //5225
    public class ScriptCombat_5225 : CombatEventListener
    {
        public ScriptCombat_5225()
        {
        }

        public bool Event_1()
        {
            if (this.MyRoundNum == 1)
            {
                this.ShowStory(522501);
				if (!this.ExitFlag(11075))
				{
					this.Summon(0, 8, 10, 11075, 0);
				}
				if (!this.ExitFlag(11076))
				{
					this.Summon(0, 9, 10, 11076, 0);
				}
				return true;
            }
            return false;
        }
		
        public bool Event_2()
		{
			if (this.EnemyRoundNum == 3 && !this.ExitFlag(15509))
			{
				this.ShowStory(522502);
				//第9行第1-2列，共2单位,11392
				//第9行第1-2列，共2单位,11393
				this.Summon(1, 1, 9, 11392, 0);
				this.Summon(1, 2, 9, 11393, 0);
				//第10行第1-2列，共2单位,22048
				//第10行第1-2列，共2单位,22049
				this.Summon(1, 1, 10, 22048, 0);
				this.Summon(1, 2, 10, 22049, 0);
				//第11行第1-2列，共2单位,22050
				//第11行第1-2列，共2单位,22051
				this.Summon(1, 1, 11, 22050, 0);
				this.Summon(1, 2, 11, 22051, 0);
				//第12行第1-2列，共2单位,22052
				//第12行第1-2列，共2单位,22053
				this.Summon(1, 1, 12, 22052, 0);
				this.Summon(1, 2, 12, 22053, 0);
				//第13行第1-2列，共2单位,22054
				this.Summon(1, 1, 13, 22054, 0);
				//第13行第1-2列，共2单位,22055
				this.Summon(1, 2, 13, 22055, 0);
				return true;
			}
			return false;
		}

		public bool Event_3()
		{
			// ScriptCombat_5257 Event_2 reads flags 10334 and 10335, set here, to skip placing
			// those units.
			if (this.UnitDestory(10334))
			{
				this.AddFlag(10334);
				return true;
			}
			return false;
		}

		public bool Event_4()
		{
			if (this.UnitDestory(10335))
			{
				this.AddFlag(10335);
				return true;
			}
			return false;
		}
		
		public bool Event_5()
		{
			if (this.UnitDestory(11075))
			{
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
