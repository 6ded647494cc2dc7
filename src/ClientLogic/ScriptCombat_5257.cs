/*
 * Drives a six-phase fight. Round 1 places 11075 and 11076 unless they are flagged, plus eight
 * more units. Enemy rounds 1, 3, 4 and 5 each show a story and send a wave, and round 6 places
 * five more units. Many wave units are placed only when ExitFlag reports no flag for their id.
 * This script sets no flags itself; each flag it checks is set by a destruction event in
 * ScriptCombat_5225, 5226, 5227, 5228, 5241, 5242 or 5243 for the unit with the same id.
 */
using ClientLogic;
using UnityEngine;

namespace ClientLogic
{
    //5257
    public class ScriptCombat_5257 : CombatEventListener
    {
        public ScriptCombat_5257()
        {
        }

        public bool Event_1()
		{
			if (this.MyRoundNum == 1)
			{
				this.ShowStory(525701);
				//第10行第6行，共1单位,11075
				//第10行第8行，共1单位,11076
				if (!this.ExitFlag(11075))
				{
					this.Summon(0, 7, 11, 11075, 240);
				}
				if (!this.ExitFlag(11076))
				{
					this.Summon(0, 7, 13, 11076, 240);
				}
				//第5行第9列踏入，召唤1单位,11447
				this.Summon(1, 9, 5, 11447, 120);
				//第2行第9列踏入，召唤1单位,11053
				this.Summon(1, 9, 2, 11053, 120);
				//第1行第9列踏入，召唤1单位,11054
				this.Summon(1, 9, 1, 11054, 120);
				//第0行第9列踏入，召唤1单位,11055
				this.Summon(1, 9, 0, 11055, 120);
				//第7行第10~14列，共5单位,11056
				//第7行第10~14列，共5单位,11057
				//第8行第10~14列，共5单位,11058
				//第8行第10~14列，共5单位,11059
				this.Summon(1, 12, 7, 11056, 120);
				this.Summon(1, 13, 7, 11057, 120);
				this.Summon(1, 14, 8, 11058, 120);
				this.Summon(1, 15, 8, 11059, 120);
				return true;
			}
			return false;
		}
		
        public bool Event_2()
		{
			if (this.EnemyRoundNum == 1)
			{
				this.ShowStory(525702);
				//第13行第12~15列，共7单位,11440
				//第13行第12~15列，共7单位,11441
				//第13行第12~15列，共7单位,10334
				//第13行第12~15列，共7单位,10335
				//第13行第12~15列，共7单位,10336
				//第13行第12~15列，共7单位,10337
				//第13行第12~15列，共7单位,10338
				//第13行第12~15列，共7单位,10339
				this.Summon(1, 12, 13, 11440, 120);
				this.Summon(1, 13, 12, 11441, 120);
				if (!this.ExitFlag(10334))
				{
					this.Summon(1, 14, 12, 10334, 120);
				}
				if (!this.ExitFlag(10335))
				{
					this.Summon(1, 15, 11, 10335, 120);
				}
				if (!this.ExitFlag(10336))
				{
					this.Summon(1, 16, 11, 10336, 120);
				}
				if (!this.ExitFlag(10337))
				{
					this.Summon(1,17, 10, 10337, 120);
				}
                if (!this.ExitFlag(10338))
                {
					this.Summon(1, 18, 10, 10338, 120);
				}
                if (!this.ExitFlag(10339))
				{
					this.Summon(1, 19, 9, 10339, 120);
				}
				return true;
			}
			return false;
		}

        public bool Event_3()
		{
			if (this.EnemyRoundNum == 3)
			{
				this.ShowStory(525703);
				//第13行第12~15列，共7单位,11442
				//第13行第12~15列，共7单位,11443
				//第13行第12~15列，共7单位,11444
				//第13行第12~15列，共7单位,10340
				//第13行第12~15列，共7单位,10341
				//第13行第12~15列，共7单位,10342
				//第13行第12~15列，共7单位,10343
				//第13行第12~15列，共7单位,10344
				this.Summon(1, 12, 13, 11442, 120);
				this.Summon(1, 13, 12, 11443, 120);
				this.Summon(1, 14, 12, 11444, 120);
				if (!this.ExitFlag(10340))
				{
					this.Summon(1, 15, 11, 10340, 120);
				}
				if (!this.ExitFlag(10341))
				{
					this.Summon(1, 16, 11, 10341, 120);
				}
				if (!this.ExitFlag(10342))
				{
					this.Summon(1,17, 10, 10342, 120);
				}
                if (!this.ExitFlag(10343))
                {
					this.Summon(1, 18, 10, 10343, 120);
				}
                if (!this.ExitFlag(10344))
				{
					this.Summon(1, 19, 9, 10344, 120);
				}
				return true;
			}
			return false;
		}
		
		public bool Event_4()
		{
			if (this.EnemyRoundNum == 4)
			{
				this.ShowStory(525704);
				//第11行第10~11列，共2单位,11445
				//第11行第10~11列，共2单位,11446
				this.Summon(1, 10, 14, 11445, 120);
				this.Summon(1, 11, 13, 11446, 120);
				if (!this.ExitFlag(10762))
				{
					this.Summon(1, 12,13, 10762, 120);
				}
				if (!this.ExitFlag(10764))
				{
					this.Summon(1, 13,12, 10764, 120);
				}
				if (!this.ExitFlag(10765))
				{
					this.Summon(1, 14,12, 10765, 120);
				}
				if (!this.ExitFlag(10766))
				{
					this.Summon(1,15,11, 10766, 120);
				}
                if (!this.ExitFlag(10345))
                {
					this.Summon(1, 16, 11, 10345, 120);
				}
                if (!this.ExitFlag(10346))
				{
					this.Summon(1, 17, 10, 10346, 120);
				}
				if (!this.ExitFlag(10347))
				{
					this.Summon(1, 18, 10, 10347, 120);
				}
				if (!this.ExitFlag(10348))
				{
					this.Summon(1, 19, 9, 10348, 120);
				}
				return true;
			}
			return false;
		}
		
		public bool Event_5()
		{
			if (this.EnemyRoundNum == 5)
			{
				this.ShowStory(525705);
				//第7行第1~8列，共8单位,23001
				//第7行第1~8列，共8单位,23002
				//第7行第1~8列，共8单位,23003
				//第7行第1~8列，共8单位,23004
				//第7行第1~8列，共8单位,23005
				//第7行第1~8列，共8单位,23006
				//第7行第1~8列，共8单位,23007
				//第7行第1~8列，共8单位,23008
				this.Summon(1, 1, 7, 23001, 300);
				this.Summon(1, 1, 8, 23002, 300);
				this.Summon(1, 1, 9, 23003, 300);
				this.Summon(1, 1, 10, 23004, 300);
				this.Summon(1, 1, 11, 23005, 300);
				this.Summon(1, 1, 12, 23006, 300);
				this.Summon(1, 1, 13, 23007, 300);
				this.Summon(1, 1, 14, 23008, 300);
				return true;
			}
			return false;
		}
		
		public bool Event_6()
		{
			// Event_6 tests MyRoundNum, like Event_1, while Events 2 to 5 test EnemyRoundNum.
			if (this.MyRoundNum == 6)
			{
				this.ShowStory(525706);
                this.Summon(0, 17, 1, 10480, 120);
                this.Summon(0, 16, 1, 11071, 120);
                this.Summon(0, 17, 0, 11072, 120);
                this.Summon(0, 17, 2, 11073, 120);
                this.Summon(0, 18, 2, 11074, 120);
				return true;
			}
			return false;
        }
    }
}
