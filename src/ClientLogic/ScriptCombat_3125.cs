/*
 * Shows a dialog on round 1. When 10141 is destroyed, it shows another dialog and flags 10141 with
 * AddFlag.
 */
using UnityEngine;
using ClientLogic;

namespace ClientLogic
{
    public class ScriptCombat_3125 : CombatEventListener
    {
        /*关卡3125
        */
        public ScriptCombat_3125()
        {
        }

        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowDialog(312501);      //对话
                return true;
            }
            return false;
        }
        public bool Event_2()
        {
            if (UnitDestory(10141))
            {
                ShowDialog(312503);      //对话
                AddFlag(10141);
                return true;
            }
            return false;
        }
    }
}
