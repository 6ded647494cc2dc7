/*
 * Stages a fight with dialogs and summons keyed to MyRoundNum on rounds 1, 2, 3 and 5, plus one
 * dialog keyed to EnemyRoundNum 1. Event_9 shows a dialog and calls Retreat(1, -1) when 10270 is
 * destroyed. All summons here use a first argument of 0, and none checks a flag.
 */
using UnityEngine;
using ClientLogic;

namespace ClientLogic
{
    public class ScriptCombat_2144 : CombatEventListener
    {
        /*关卡2144
        */
        public ScriptCombat_2144()
        {
        }
        // 第1回合，我军开始战斗
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowDialog(214401);      //对话
                Summon(0, 7, 8, 15410, 60);
                return true;
            }
            return false;
        }
        // 第1回合，敌军开始战斗
        public bool Event_2()
        {
            // Reads EnemyRoundNum rather than MyRoundNum, so it keys off the other counter for the
            // same round number.
            if (EnemyRoundNum == 1)
            {
                ShowDialog(214421);      //对话
                return true;
            }
            return false;
        }
        // 第2回合，我军开始战斗
        public bool Event_3()
        {
            if (MyRoundNum == 2)
            {
                ShowDialog(214441);      //对话
                Summon(0, 2, 3, 10601, 240);
                Summon(0, 3, 2, 10602, 240);
                Summon(0, 1, 2, 11227, 240);
                Summon(0, 2, 2, 11228, 240);
                Summon(0, 3, 1, 11229, 240);

                return true;
            }
            return false;
        }
        // 第3回合，我军开始战斗
        public bool Event_4()
        {
            if (MyRoundNum == 3)
            {
                // Round 3 only shows a dialog; no event tests round 4, and summons resume on round
                // 5.
                ShowDialog(214461);      //对话

                return true;
            }
            return false;
        }
        // 第5回合，我军开始战斗
        public bool Event_5()
        {
            if (MyRoundNum == 5)
            {
                ShowDialog(214454);      //对话
                Summon(0, 5, 2, 11301, 240);
                Summon(0, 4, 2, 11302, 240);
                Summon(0, 5, 1, 11303, 240);
                return true;
            }
            return false;
        }
        //赵云死亡走cg
        public bool Event_9()
        {
            if (UnitDestory(10270))
            {
                ShowDialog(214471);      //对话
                Retreat(1, -1);
                return true;
            }
            return false;
        }
    }
}
