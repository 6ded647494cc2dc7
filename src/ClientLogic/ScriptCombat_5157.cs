/*
 * Runs three events for one combat, each keyed to MyRoundNum. Round 1 shows a dialog. Round 3
 * shows a dialog and places a row of ten units. Round 5 shows a dialog and places up to eleven
 * more. Each Event_N runs its actions and returns true once its round test holds, and otherwise
 * does nothing and returns false. Most placements are skipped when ExitFlag reports the unit's id
 * as already flagged.
 */
using ClientLogic;
using UnityEngine;

namespace ClientLogic
{
	//5157
	public class ScriptCombat_5157 : CombatEventListener
	{
		public ScriptCombat_5157()
		{
		}
	
		public bool Event_1()
		{
			if (MyRoundNum == 1)
			{
				this.ShowDialog(515701);
				return true;
			}
			return false;
        }
	
		public bool Event_2()
		{
			if (MyRoundNum == 3)
			{
				this.ShowDialog(515704);
				//敌兵·盾兵A，第2行第10列,10719
				if (!ExitFlag(10719))
				{
					Summon(1, 1,10, 10719, 180);
				}
				//敌兵·盾兵B，第2行第9列,13621
				if (!ExitFlag(13621))
				{
					Summon(1, 1,9, 13621, 180);
				}
				//敌兵·寒铁重装兵A，第2行第8列,10742
				if (!ExitFlag(10742))
				{
					Summon(1, 1,8, 10742, 180);
				}
				//敌兵·寒铁重装兵B，第2行第7列,10743
				if (!ExitFlag(10743))
				{
					Summon(1, 1,7, 10743, 180);
				}
				//敌兵·飞行轰炸机A1，第2行第6列,10739
				if (!ExitFlag(10739))
				{
					Summon(1, 1,6, 10739, 180);
				}
				//敌兵·飞行轰炸机B1，第2行第5列,10740
				if (!ExitFlag(10740))
				{
					Summon(1, 1,5, 10740, 180);
				}
				//敌兵·轰炸机引导点A，第2行第4列,10746
				if (!ExitFlag(10746))
				{
					Summon(1, 1,4, 10746, 180);
				}
				//敌兵·轰炸机引导点B，第2行第3列,10747
				if (!ExitFlag(10747))
				{
					Summon(1, 1,3, 10747, 180);
				}
				//敌兵·轰炸机引导点C，第2行第2列,10748
				Summon(1, 1,2, 10748, 180);
				//敌兵·轰炸机引导点D，第2行第1列,10749
				Summon(1, 1,1, 10749, 180);
				return true;
			}
			return false;
        }
	
		public bool Event_3()
		{
			if (MyRoundNum == 5)
			{
				this.ShowDialog(515707);
				//我方单位·盾兵A，第9行第13列
				Summon(1, 13,13, 12722, 330);
				//我方单位·盾兵B，第9行第14列
				Summon(1, 14,13, 12723, 330);
				//我方单位·盾兵C，第9行第15列
				Summon(1, 15,13, 12724, 330);
				//敌兵·近卫兵8A，第9行第12列,12711
				if (!ExitFlag(12711))
				{
					Summon(1, 12,13, 12711, 180);
				}
				//敌兵·近卫兵8B，第9行第11列,12712
				if (!ExitFlag(12712))
				{
					Summon(1, 11,13, 12712, 180);
				}
				//敌兵·近卫兵8C，第9行第10列,12713
				if (!ExitFlag(12713))
				{
					Summon(1, 10,13, 12713, 180);
				}
				//敌兵·近卫兵8D，第9行第9列,12714
				if (!ExitFlag(12714))
				{
					Summon(1, 9,13, 12714, 180);
				}
				//敌兵·近卫兵8E，第9行第8列,12715
				if (!ExitFlag(12715))
				{
					Summon(1, 8,13, 12715, 180);
				}
				//敌兵·近卫兵8F，第9行第7列,12716
				if (!ExitFlag(12716))
				{
					Summon(1, 7,13, 12716, 180);
				}
				//敌兵·近卫兵8G，第9行第6列,12717
				if (!ExitFlag(12717))
				{
					Summon(1, 6,13, 12717, 180);
				}
				//敌兵·近卫兵8H，第9行第5列,12718
				if (!ExitFlag(12718))
				{
					Summon(1, 5,13, 12718, 180);
				}
				return true;
			}
			return false;
        }
	}
}
