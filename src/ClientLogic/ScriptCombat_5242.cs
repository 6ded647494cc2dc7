/*
 * Round 1 places eight units plus 11075 and 11076 unless they are flagged, and round 5 shows a
 * story and calls Retreat(1, -1). Destroying 10340, 10341 or 10342 only records a flag. Destroying
 * 11075 or 11076 also shows the shared story.
 */
using ClientLogic;
using UnityEngine;

namespace ClientLogic
{
	//5242
	public class ScriptCombat_5242 : CombatEventListener
	{
		public ScriptCombat_5242()
		{
		}
	
		public bool Event_1()
		{
			if (MyRoundNum == 1)
			{
				this.ShowStory(524201);
				// The four placements of 15431 and the four of 12301 to 12304 have no guard, so
				// every round-1 run places all eight.
				this.Summon(0, 1, 7, 15431, 270);
				this.Summon(0, 4, 9, 15431, 270);
				this.Summon(0, 4, 12, 15431, 270);
				this.Summon(0, 5, 13, 15431, 270);
				this.Summon(0, 1, 11, 12301, 270);
				this.Summon(0, 2, 12, 12302, 270);
				this.Summon(0, 2, 13, 12303, 270);
				this.Summon(0, 3, 13, 12304, 270);
				//第6行第6列，共1单位,11075
				if (!ExitFlag(11075))
				{
					Summon(0, 3, 1, 11075, 240);
				}
				//第8行第2列，共1单位,11076
				if (!ExitFlag(11076))
				{
					Summon(0, 4, 2, 11076, 240);
				}
				return true;
			}
			return false;
        }
	
		public bool Event_2()
		{
			if (MyRoundNum == 5)
			{
				this.ShowStory(524202);
				// Makes the same retreat call as ScriptCombat_5241, one round later.
				Retreat(1, -1);
				return true;
			}
			return false;
        }
	
		public bool Event_3()
		{
			// ScriptCombat_5257 Event_3 checks flags 10340 to 10342 before placing the same ids.
			if (this.UnitDestory(10340))
			{
				this.AddFlag(10340);
				return true;
			}
			return false;
		}
		
		public bool Event_4()
		{
			if (this.UnitDestory(10341))
			{
				this.AddFlag(10341);
				return true;
			}
			return false;
		}
		
		public bool Event_5()
		{
			if (this.UnitDestory(10342))
			{
				this.AddFlag(10342);
				return true;
			}
			return false;
		}
		
		public bool Event_6()
		{
			if (this.UnitDestory(11075))
			{
				this.ShowStory(522503);
				this.AddFlag(11075);
				return true;
			}
			return false;
		}
		
		public bool Event_7()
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
