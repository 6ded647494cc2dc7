/*
 * Round 1 shows a story and places 11075 and 11076 unless they are flagged. Round 4 shows another
 * story and calls Retreat(1, -1). Destruction events flag 10338, 10339 and the two round-1 units.
 */
using ClientLogic;
using UnityEngine;

namespace ClientLogic
{
	//5241
	public class ScriptCombat_5241 : CombatEventListener
	{
		public ScriptCombat_5241()
		{
		}
	
		public bool Event_1()
		{
			if (MyRoundNum == 1)
			{
				this.ShowStory(524101);
				//第9行第6列，共1单位,11075
				if (!ExitFlag(11075))
				{
					Summon(0, 3, 10, 11075, 60);
				}
				//第8行第12列，共1单位,11076
				if (!ExitFlag(11076))
				{
					Summon(0, 4, 11, 11076, 60);
				}
				return true;
			}
			return false;
        }
	
		public bool Event_2()
		{
			if (MyRoundNum == 4)
			{
				this.ShowStory(524102);
				// This is keyed to MyRoundNum, not to a destroyed unit, so the retreat runs on
				// round 4 whatever has happened before.
				Retreat(1, -1);
				return true;
			}
			return false;
        }
	
		public bool Event_3()
		{
			// ScriptCombat_5257 Event_2 reads flags 10338 and 10339 to skip placing those units.
			if (this.UnitDestory(10338))
			{
				this.AddFlag(10338);
				return true;
			}
			return false;
		}
		
		public bool Event_4()
		{
			if (this.UnitDestory(10339))
			{
				this.AddFlag(10339);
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
