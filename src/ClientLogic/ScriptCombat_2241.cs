/*
 * Shows a dialog on round 1. Once EnemyUnitNum is 1 or less, it shows another dialog, summons
 * 11140 with a first argument of 1 and calls Retreat(1, -1).
 */
using UnityEngine;
using ClientLogic;

namespace ClientLogic
{
    public class ScriptCombat_2241 : CombatEventListener
    {
        /*关卡2241
         * 
        */
        public ScriptCombat_2241()
        {
        }
        // 第一回合，玩家开始回合
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowDialog(224101);      //对话
                return true;
            }
            return false;
        }
        //只剩吕布1人，玩家回合结束后，吕布撤退
        public bool Event_2()
        {
            if (EnemyUnitNum <= 1)
            {
                ShowDialog(224121);      //对话
                // The summon runs before Retreat within the same event.
                Summon(1, 11, 1, 11140, 0);
                Retreat(1, -1);
                return true;
            }
            return false;
        }
    }
}
