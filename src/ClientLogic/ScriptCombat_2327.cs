/*
 * Summons 11130 on round 1, sends reinforcements on EnemyRoundNum 2, and calls EndGame(false) if
 * 11130 is destroyed. On round 3, only if flag 15305 is set (ScriptCombat_2325 Event_2 writes it),
 * six units are summoned with a first argument of 0. Event_5 to Event_10 flag each of those six
 * when it is destroyed. ScriptCombat_2341 Event_3 reads the same six flags and summons only the
 * unflagged ones.
 */
using UnityEngine;
using ClientLogic;

namespace ClientLogic
{
    public class ScriptCombat_2327 : CombatEventListener
    {
        /*关卡2327
         * 
        */
        public ScriptCombat_2327()
        {
        }
        //敌军友军设定
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowDialog(232701);      //对话
                Summon(0, 3, 11, 11130, 300);
                return true;
            }
            return false;
        }
        //敌军增发援军
        public bool Event_2()
        {
            if (EnemyRoundNum == 2)
            {
                ShowDialog(232711);      //对话
                // Two pairs share id 11224: the first pair has a last argument of 300 and the
                // second 120.
                Summon(1, 0, 12, 11224, 300);
                Summon(1, 0, 13, 11224, 300);
                Summon(1, 14, 1, 11224, 120);
                Summon(1, 14, 2, 11224, 120);
                return true;
            }
            return false;
        }
        //当第三回合时，叛乱的部队找袁术，如果邹老太活着会给予支援
        public bool Event_3()
        {
            // When 15305 was never flagged, this event returns false on round 3 and the six units
            // are not summoned at all.
            if (MyRoundNum == 3 && ExitFlag(15305) == true)
            {
                ShowDialog(232721);      //对话

                // No ExitFlag guard is used here, so all six appear whenever the round-3 condition
                // holds; their destruction flags are read by ScriptCombat_2341.
                Summon(0, 1, 4, 11671, 240);
                Summon(0, 2, 5, 11672, 240);
                Summon(0, 3, 0, 12621, 210);
                Summon(0, 4, 1, 12622, 210);
                Summon(0, 4, 2, 12623, 150);
                Summon(0, 4, 3, 12624, 210);
                
                return true;
            }
            return false;
        }

        // 判断是否己方胜利
        public bool Event_4()
        {
            if (UnitDestory(11130))
            {
                ShowStory(232622);      //对话
                EndGame(false);
                return true;
            }
            return false;
        }
        public bool Event_5()
        {
            if (UnitDestory(11671))
            {
                // Event_5 to Event_10 set flags without any story or dialog.
                AddFlag(11671);      
                return true;
            }
            return false;
        }
        public bool Event_6()
        {
            if (UnitDestory(11672))
            {
                AddFlag(11672);      
                return true;
            }
            return false;
        }
        public bool Event_7()
        {
            if (UnitDestory(12621))
            {
                AddFlag(12621);      
                return true;
            }
            return false;
        }
        public bool Event_8()
        {
            if (UnitDestory(12622))
            {
                AddFlag(12622);      
                return true;
            }
            return false;
        }
        public bool Event_9()
        {
            if (UnitDestory(12623))
            {
                AddFlag(12623);      
                return true;
            }
            return false;
        }
        public bool Event_10()
        {
            if (UnitDestory(12624))
            {
                AddFlag(12624);      
                return true;
            }
            return false;
        }


    }
}
