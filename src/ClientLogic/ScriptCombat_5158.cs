/*
 * On round 1 this gives two units a dodge adjustment of 2000 each. During enemy rounds 1 to 20,
 * Event_2 places one unit of id 14000 at one of four positions, chosen by chained rolls.
 */
using ClientLogic;
using UnityEngine;

namespace ClientLogic
{
	//5158
	public class ScriptCombat_5158 : CombatEventListener
	{
		public ScriptCombat_5158()
		{
		}
	
		public bool Event_1()
		{
			if (MyRoundNum == 1)
			{
				this.ShowDialog(515801);
				//我方单位·炮型1 增幅+20%（Val=2000）,12221
				AdjustDodge(1, 2000, 12221);
				//我方单位·炮型2 增幅+20%（Val=2000）,12222
				AdjustDodge(1, 2000, 12222);
				return true;
			}
			return false;
        }
	
		public bool Event_2()
		{
			if (EnemyRoundNum >= 1 && EnemyRoundNum <= 20)
			{
				// The first passing roll places its unit and returns. If all three rolls fail, the
				// last placement runs, so every call inside the round range places exactly one
				// unit and returns true.
				if (RandomEvent(25))
				{
					//中心第1行第1~3列随机选2排 敌方单位·h1单位，32点HP，兵种C
					Summon(1,1, 1, 14000, 240);
					return true;
				}
				if (RandomEvent(25))
				{
					//左侧-第3行第12~14列随机选2排 敌方单位·h2单位，64点HP兵种D
					Summon(1,2, 12, 14000, 300);
					return true;
				}
				if (RandomEvent(25))
				{
					//中间-第6行第1~3列随机选2排 敌方单位·h3单位，32点HP兵种B
					Summon(1,16, 1, 14000, 180);
					return true;
				}
				//右侧-第3行第12~14列随机选2排 敌方单位·h4单位，64点HP兵种A
				Summon(1,18, 13, 14000, 60);
				return true;
			}
			return false;
        }
	}
}
