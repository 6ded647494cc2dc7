/*
 * Summons 10687, 10688 and 10689 on round 1 and shows a dialog when 10687 is destroyed. Once
 * EnemyUnitNum is 1 or less, it shows a dialog and calls Retreat(1, -1).
 */
using UnityEngine;
using ClientLogic;

namespace ClientLogic
{
    public class ScriptCombat_2242 : CombatEventListener
    {
        /*关卡2242
         * 
        */
        public ScriptCombat_2242()
        {
        }
        // 第一回合，开始
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                Summon(1, 4, 9, 10687, 180);
                Summon(1, 6, 8, 10688, 180);
                Summon(1, 8, 7, 10689, 180);
                return true;
            }
            return false;
        }
        //曹纯死亡时对话
        public bool Event_2()
        {
            if (UnitDestory(10687))
            {
                ShowDialog(224241);      //对话
                return true;
            }
            return false;
        }
        //只剩1人，撤退
        public bool Event_3()
        {
            if (EnemyUnitNum <= 1)
            {
                // The count check does not look at which of the three round-1 units remain, only
                // at how many enemies there are.
                ShowDialog(224201);      //对话
                Retreat(1, -1);
                return true;
            }
            return false;
        }
    }
}
