/*
 * Round 1 places two units of id 15613 and, unless they are flagged, 11075 and 11076. Enemy round
 * 2 places an eight-unit wave with no flag checks. Destruction events flag 10762, 10764, 10765,
 * 10766, 11075 and 11076. Destroying 15509 also shows a story, flags 15509 and calls Retreat(1,
 * -1).
 */
using ClientLogic;
using UnityEngine;

namespace ClientLogic
{
    //5228
    public class ScriptCombat_5228 : CombatEventListener
    {
        public ScriptCombat_5228()
        {
        }

        public bool Event_1()
        {
            if (this.MyRoundNum == 1)
            {
                this.ShowStory(522801);
				// The same id 15613 is placed twice, at different positions, with no guard.
				this.Summon(0, 5, 10, 15613, 270);
				this.Summon(0, 6, 12, 15613, 270);
				//第6行第6列，共1单位,11075
				if (!this.ExitFlag(11075))
				{
					this.Summon(0, 1, 6, 11075, 30);
				}
				//第8行第2列，共1单位,11076
				if (!this.ExitFlag(11076))
				{
					this.Summon(0, 2, 8, 11076, 30);
				}
				return true;
            }
            return false;
        }
		
        public bool Event_2()
		{
			if (this.EnemyRoundNum == 2)
			{
				this.ShowStory(522802);
				//第6行第9-12列×2排，共8单位,10762
				//第6行第9-12列×2排，共8单位,10764
				this.Summon(1, 9, 6, 10762, 120);
				this.Summon(1, 10, 6, 10764, 120);
				//第5行第9-12列×2排，共8单位,10765
				//第5行第9-12列×2排，共8单位,10766
				this.Summon(1, 11, 5, 10765, 120);
				this.Summon(1, 12, 5, 10766, 120);
				//第5行第9-12列×2排，共8单位,22080
				//第5行第9-12列×2排，共8单位,22081
				this.Summon(1, 9, 5, 22080, 120);
				this.Summon(1, 10, 5, 22081, 120);
				//第4行第9-12列×2排，共8单位,22082
				//第4行第9-12列×2排，共8单位,22083
				this.Summon(1, 11, 4, 22082, 120);
				this.Summon(1, 12, 4, 22083, 120);
				return true;
			}
			return false;
		}

		public bool Event_3()
		{
			// ScriptCombat_5257 Event_4 checks flags 10762, 10764, 10765 and 10766 and skips
			// placing any unit that is flagged.
			if (this.UnitDestory(10762))
			{
				this.AddFlag(10762);
				return true;
			}
			return false;
		}

		public bool Event_4()
		{
			if (this.UnitDestory(10764))
			{
				this.AddFlag(10764);
				return true;
			}
			return false;
		}
		
		public bool Event_5()
		{
			if (this.UnitDestory(10765))
			{
				this.AddFlag(10765);
				return true;
			}
			return false;
		}
		
		public bool Event_6()
		{
			if (this.UnitDestory(10766))
			{
				this.AddFlag(10766);
				return true;
			}
			return false;
		}
		
		public bool Event_7()
		{
			if (this.UnitDestory(11075))
			{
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
		
		public bool Event_9()
		{
			// ScriptCombat_5225, 5226 and 5243 test flag 15509, set here, in their wave events, so
			// once it is set those waves and their stories are skipped.
			if (this.UnitDestory(15509))
			{
				this.ShowStory(522803);
				this.AddFlag(15509);
				this.Retreat(1, -1);
				return true;
			}
			return false;
		}
    }
}
