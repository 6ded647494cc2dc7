/*
 * Shows dialogs on rounds 1 and 2 and summons five units on round 1. When 11151 is destroyed, it
 * shows a dialog and calls Retreat(1, -1).
 */
using UnityEngine;
using ClientLogic;

namespace ClientLogic
{
    public class ScriptCombat_2228 : CombatEventListener
    {
        /*关卡2228
       */
        public ScriptCombat_2228()
        {
        }
        // 第一回合，玩家开始回合
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowDialog(222801);      //对话
                Summon(0, 4, 12, 11153, 0);
                Summon(0, 4, 13, 11154, 0);
                Summon(0, 5, 12, 11155, 0);
                Summon(0, 5, 13, 11156, 0);
                Summon(0, 6, 13, 11157, 0);
                return true;
            }
            return false;
        }
        // 第1回合结束
        public bool Event_2()
        {
            // Tests MyRoundNum == 2; no separate end-of-round counter is read.
            if (MyRoundNum == 2)
            {
                ShowDialog(222821);      //对话
                return true;
            }
            return false;
        }
        //胜利条件，杀死赵云
        public bool Event_3()
        {
            // 11151 is not summoned in this script; ScriptCombat_2227 summons it on round 2.
            if (UnitDestory(11151))
            {
                ShowDialog(222831);      //对话
                Retreat(1, -1);
                return true;
            }
            return false;
        }

    }
}
