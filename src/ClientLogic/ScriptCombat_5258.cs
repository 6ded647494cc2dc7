/*
 * Round 1 shows a story. Each later event fires when a given unit is destroyed, shows a story, and
 * lowers the defense of one or more units through AdjusteDefend with a negative amount. Every
 * destruction event adjusts unit 15425, so its reductions pile up as more units fall. No flags are
 * read or set here.
 */
using ClientLogic;
using UnityEngine;

namespace ClientLogic
{
    //5258
    public class ScriptCombat_5258 : CombatEventListener
    {
        public ScriptCombat_5258()
        {
        }

        public bool Event_1()
        {
            if (this.MyRoundNum == 1)
            {
                this.ShowStory(525801);
                return true;
            }
            return false;
        }
        
        public bool Event_2()
        {
            if (this.UnitDestory(15510))
            {
                this.ShowStory(525802);
                //敌兵·小卫兵队已被击破,15425
                this.AdjusteDefend(1, -20, 15425);
                //敌兵·小卫兵队已被击破,15426
                this.AdjusteDefend(1, -20, 15426);
                //敌兵·小卫兵队已被击破,15427
                this.AdjusteDefend(1, -20, 15427);
                //敌兵·小卫兵队已被击破,15428
                this.AdjusteDefend(1, -20, 15428);
                return true;
            }
            return false;
        }
        
        public bool Event_3()
        {
            if (this.UnitDestory(15511))
            {
                this.ShowStory(525803);
                //敌兵·小卫兵队已被击破,15425
                this.AdjusteDefend(1, -20, 15425);
                //敌兵·小卫兵队已被击破,15426
                this.AdjusteDefend(1, -20, 15426);
                //敌兵·小卫兵队已被击破,15427
                this.AdjusteDefend(1, -20, 15427);
                //敌兵·小卫兵队已被击破,15428
                this.AdjusteDefend(1, -20, 15428);
                return true;
            }
            return false;
        }
        
        public bool Event_4()
        {
            if (this.UnitDestory(15426))
            {
                // Events 4 to 6 each pass -20 for 15425 alone when 15426, 15427 or 15428 is
                // destroyed. For example, destroying 15510 and then 15426 and 15427 makes three
                // -20 calls on 15425 and one on each of the other three units.
                this.ShowStory(525804);
                //敌兵·小卫兵队已被击破,15425
                this.AdjusteDefend(1, -20, 15425);
                return true;
            }
            return false;
        }
        
        public bool Event_5()
        {
            if (this.UnitDestory(15427))
            {
                this.ShowStory(525805);
                //敌兵·小卫兵队已被击破,15425
                this.AdjusteDefend(1, -20, 15425);
                return true;
            }
            return false;
        }
        
        public bool Event_6()
        {
            if (this.UnitDestory(15428))
            {
                this.ShowStory(525806);
                //敌兵·小卫兵队已被击破,15425
                this.AdjusteDefend(1, -20, 15425);
                return true;
            }
            return false;
        }
        
        public bool Event_7()
        {
            if (this.UnitDestory(15429))
            {
                // Destroying 15429 halves the cut for 15426 to 15428 to -10 each, while 15425
                // still gets -20.
                this.ShowStory(525807);
                //敌兵·大卫兵队已被击破,15425
                this.AdjusteDefend(1, -20, 15425);
                //敌兵·小卫兵队已被击破,15426
                this.AdjusteDefend(1, -10, 15426);
                //敌兵·小卫兵队已被击破,15427
                this.AdjusteDefend(1, -10, 15427);
                //敌兵·小卫兵队已被击破,15428
                this.AdjusteDefend(1, -10, 15428);
				return true;
			}
			return false;
        }
    }
}
