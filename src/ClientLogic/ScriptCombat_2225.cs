/*
 * On round 1, shows a dialog and summons 14319 twice at different positions. Once EnemyUnitNum
 * drops to 1 or less, it calls Retreat with 0 and 14319.
 */
using UnityEngine;
using ClientLogic;

namespace ClientLogic
{
    public class ScriptCombat_2225 : CombatEventListener
    {
        /*关卡2225
         * 
        */
        public ScriptCombat_2225()
        {
        }
        // 第一回合，玩家开始回合
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowDialog(222501);      //对话
                Summon(0, 1, 3, 14319, 0);
                Summon(0, 3, 2, 14319, 0);
                return true;
            }
            return false;
        }

        public bool Event_2()
        {
            if (EnemyUnitNum <= 1)
            {
                // Passes an id here, where the other scripts call Retreat(1, -1).
                Retreat(0, 14319);
                return true;
            }
            return false;
        }

    }
}
