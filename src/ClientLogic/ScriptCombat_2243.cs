/*
 * Shows a single dialog, 224301, when MyRoundNum is 1, and has no other events.
 */
using UnityEngine;
using ClientLogic;

namespace ClientLogic
{
    public class ScriptCombat_2243 : CombatEventListener
    {
        /*关卡2243
         * 
        */
        public ScriptCombat_2243()
        {
        }
        // 第一回合，我军开始回合
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowDialog(224301);      //对话
                return true;
            }
            return false;
        }
    }
}
