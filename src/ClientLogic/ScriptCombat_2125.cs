/*
 * Drives one combat with dialogs only: a dialog on round 1, then one dialog for each of units
 * 11117 to 11120 when UnitDestory reports it destroyed. Nothing is summoned and no flag is set
 * here for other scripts to read.
 */
using UnityEngine;
using ClientLogic;

namespace ClientLogic
{
    public class ScriptCombat_2125 : CombatEventListener
    {
        /*关卡2125
         * 
        */
        public ScriptCombat_2125()
        {
        }
        // 第一回合，玩家开始回合
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowDialog(212501);      //对话
                return true;
            }
            return false;
        }
        public bool Event_3()
        {
            // Event_3 to Event_6 pair ids with dialogs in step: 11117 goes with 212507, 11118 with
            // 212508, and so on up to 11120 with 212510.
            if (UnitDestory(11117))
            {
                ShowDialog(212507);      //对话
                return true;
            }
            return false;
        }
        public bool Event_4()
        {
            if (UnitDestory(11118))
            {
                ShowDialog(212508);      //对话
                return true;
            }
            return false;
        }
        public bool Event_5()
        {
            if (UnitDestory(11119))
            {
                ShowDialog(212509);      //对话
                return true;
            }
            return false;
        }
        public bool Event_6()
        {
            if (UnitDestory(11120))
            {
                ShowDialog(212510);      //对话
                return true;
            }
            return false;
        }
    }
}
