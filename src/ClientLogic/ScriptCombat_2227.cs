/*
 * Summons seven units on round 2 with no dialog, and shows dialog 222701 once EnemyUnitNum is 1 or
 * less.
 */
using UnityEngine;
using ClientLogic;

namespace ClientLogic
{
    public class ScriptCombat_2227 : CombatEventListener
    {
        /*关卡2227
         * 
        */
        public ScriptCombat_2227()
        {
        }
        // 第二回合，玩家开始回合
        public bool Event_1()
        {
            if (MyRoundNum == 2)
            {
                Summon(0, 4, 2, 11256, 0);
                Summon(0, 5, 1, 11151, 0);
                Summon(0, 6, 2, 10191, 0);
                Summon(0, 7, 2, 10192, 0);
                Summon(0, 5, 2, 10193, 0);
                Summon(0, 6, 3, 10194, 0);
                Summon(0, 7, 3, 10195, 0);
                return true;
            }
            return false;
        }

        public bool Event_2()
        {
            if (EnemyUnitNum <= 1)
            {
                // Nothing else is done here, unlike ScriptCombat_2241 and 2242, where the same
                // check also calls Retreat(1, -1).
                ShowDialog(222701);      //对话
                return true;
            }
            return false;
        }

    }
}
