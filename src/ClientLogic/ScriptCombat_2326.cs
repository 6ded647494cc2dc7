/*
 * Summons 11130 on round 1 and answers the destruction of either 15304 or 15305 with a story and
 * seven summons. It calls EndGame(false) when 11130 is destroyed.
 */
using UnityEngine;
using ClientLogic;

namespace ClientLogic
{
    public class ScriptCombat_2326 : CombatEventListener
    {
        /*关卡2326
         * 
        */
        public ScriptCombat_2326()
        {
        }
        //敌军友军设定
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowDialog(232601);      //对话
                Summon(0, 9, 1, 11130, 60);
                return true;
            }
            return false;
        }

        // 己方胜利条件
        public bool Event_2()
        {
            // One destroyed unit is enough, since the test uses ||; no flag is set here, unlike
            // ScriptCombat_2325 for 15305.
            if (UnitDestory(15304) || UnitDestory(15305))
            {
                ShowStory(232621);      //对话
                // The seven summons share two ids: 11610 four times with a last argument of 0, and
                // 11224 three times with 60.
                Summon(1, 5, 12, 11610, 0);
                Summon(1, 5, 13, 11610, 0);
                Summon(1, 6, 12, 11610, 0);
                Summon(1, 6, 13, 11610, 0);
                Summon(1, 8, 1, 11224, 60);
                Summon(1, 6, 3, 11224, 60);
                Summon(1, 2, 3, 11224, 60);
                return true;
            }
            return false;
        }

        // 判断是否己方胜利
        public bool Event_3()
        {
            if (UnitDestory(11130))
            {
                ShowStory(232622);      //对话
                EndGame(false);
                return true;
            }
            return false;
        }
    }
}
