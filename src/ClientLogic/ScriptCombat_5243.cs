/*
 * Round 1 places eight units and, unless they are flagged, 11075 and 11076. Enemy round 4 places
 * six units unless flag 15509 is set. Destruction events flag 10343, 10344 and the two round-1
 * units.
 */
using ClientLogic;
using UnityEngine;

namespace ClientLogic
{
	//5243
	public class ScriptCombat_5243 : CombatEventListener
	{
		public ScriptCombat_5243()
		{
		}
	
		public bool Event_1()
		{
			if (MyRoundNum == 1)
			{
				this.ShowStory(524301);
				this.Summon(0, 1, 9, 15613, 0);
				this.Summon(0, 2, 10, 15613, 0);
				this.Summon(0, 1, 10, 15613, 0);
				this.Summon(0, 2, 9, 15613, 0);
				this.Summon(0, 3, 9, 12301, 330);
				this.Summon(0, 5, 9, 12302, 330);
				this.Summon(0, 7, 9, 12303, 330);
				this.Summon(0, 2, 11, 12304, 330);
				//第9行第6列，共1单位,11075
				if (!ExitFlag(11075))
				{
					Summon(0, 6, 14, 11075, 330);
				}
				//第8行第12列，共1单位,11076
				if (!ExitFlag(11076))
				{
					Summon(0, 7, 12, 11076, 330);
				}
				return true;
			}
			return false;
        }
	
		public bool Event_2()
		{
			// ScriptCombat_5228 Event_9 sets flag 15509; once it is set, this whole wave and its
			// story are skipped and the method returns false.
			if (this.EnemyRoundNum == 4 && !this.ExitFlag(15509))
			{
				this.ShowStory(524302);
				//第14行第4-7列，共2单位,10343
				//第14行第4-7列，共2单位,10344
				this.Summon(1, 14, 9, 10343, 0);
				this.Summon(1, 14, 10, 10344, 0);
				//第14行第4-7列，共2单位,11040
				//第14行第4-7列，共2单位,11041
				this.Summon(1, 14, 11, 11040, 0);
				this.Summon(1, 14, 12, 11041, 0);
				//第14行第4-7列，共2单位,11042
				//第14行第4-7列，共2单位,11043
				this.Summon(1, 14, 13, 11042, 0);
				this.Summon(1, 14, 14, 11043, 0);
				return true;
			}
			return false;
		}

		public bool Event_3()
		{
			// ScriptCombat_5257 Event_3 reads these two flags to skip placing 10343 and 10344.
			if (this.UnitDestory(10343))
			{
				this.AddFlag(10343);
				return true;
			}
			return false;
		}

		public bool Event_4()
		{
			if (this.UnitDestory(10344))
			{
				this.AddFlag(10344);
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
