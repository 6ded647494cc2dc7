/*
 * Shows dialog 234201 when MyRoundNum is 1 and defines no other events.
 */
using UnityEngine;
using ClientLogic;

namespace ClientLogic
{
    public class ScriptCombat_2342 : CombatEventListener
    {
        /*关卡2342
         * 
        */
        public ScriptCombat_2342()
        {
        }
        // 第一回合，开始
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowDialog(234201);      //对话

                return true;
            }
            return false;
        }

    }
}
