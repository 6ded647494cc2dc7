/*
 * On round 1, summons 11130 with a first argument of 0 and six units with a first argument of 1,
 * and calls EndGame(false) if 11130 is destroyed. On round 2, when flag 15305 is set, Event_3
 * summons those of the six units from ScriptCombat_2327 Event_5 to Event_10 that are still
 * unflagged.
 */
using UnityEngine;
using ClientLogic;

namespace ClientLogic
{
    public class ScriptCombat_2341 : CombatEventListener
    {
        /*关卡2341
         * 
        */
        public ScriptCombat_2341()
        {
        }
        //敌军友军设定
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                Summon(0, 11, 2, 11130, 120);
                Summon(1, 3, 1, 10608, 300);
                Summon(1, 2, 2, 10609, 300);
                Summon(1, 4, 11, 10610, 60);
                Summon(1, 5, 11, 10611, 60);
                Summon(1, 6, 12, 10612, 60);
                Summon(1, 7, 12, 10613, 60);
                return true;
            }
            return false;
        }

        // 判断是否己方胜利
        public bool Event_2()
        {
            if (UnitDestory(11130))
            {
                ShowStory(232622);      //对话
                EndGame(false);
                return true;
            }
            return false;
        }

        public bool Event_3()
        {
            // Needs both round 2 and flag 15305; without the flag the method returns false and
            // none of the six can appear.
            if (MyRoundNum == 2 && ExitFlag(15305) == true)
            {
                ShowStory(234101);      //对话
                // Each unit is guarded alone: if 11671 and 12623 were flagged, the other four are
                // summoned.
                if (ExitFlag(11671) == false)
                {
                    Summon(0, 9, 1, 11671, 120);
                }
                if (ExitFlag(11672) == false)
                {
                    Summon(0, 10, 1, 11672, 120);
                }
                if (ExitFlag(12621) == false)
                {
                    Summon(0, 12, 6, 12621, 120);
                }
                if (ExitFlag(12622) == false)
                {
                    Summon(0, 12, 7, 12622, 120);
                }
                if (ExitFlag(12623) == false)
                {
                    Summon(0, 13, 5, 12623, 120);
                }
                if (ExitFlag(12624) == false)
                {
                    Summon(0, 13, 6, 12624, 120);
                }

                return true;
            }
            return false;
        }
    }
}
