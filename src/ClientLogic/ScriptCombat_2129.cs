/*
 * Scripts a fight against six units, 11217 to 11222; when each is destroyed, its own story plays
 * and then it is flagged with AddFlag. Round 1 only shows a story. Event_9 shows a story and calls
 * Retreat(1, -1) once round 3 is reached and at most three enemies remain. ScriptCombat_2130, 2141
 * and 2143 test these same six ids with ExitFlag before summoning them.
 */
using UnityEngine;
using ClientLogic;

namespace ClientLogic
{
    public class ScriptCombat_2129 : CombatEventListener
    {
        /*关卡2129
         * 
        */
        public ScriptCombat_2129()
        {
        }
        // 第一回合，玩家开始回合
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(212901);      //对话
               
                return true;
            }
            return false;
        }
        public bool Event_3()
        {
            // Event_3 to Event_8 map 11217 to 11222 onto stories 212903 to 212908 in order.
            if (UnitDestory(11217))
            {
                ShowStory(212903);      //对话
                AddFlag(11217);
                return true;
            }
            return false;
        }
        public bool Event_4()
        {
            if (UnitDestory(11218))
            {
                ShowStory(212904);      //对话
                AddFlag(11218);
                return true;
            }
            return false;
        }
        public bool Event_5()
        {
            if (UnitDestory(11219))
            {
                ShowStory(212905);      //对话
                AddFlag(11219);
                return true;
            }
            return false;
        }
        public bool Event_6()
        {
            if (UnitDestory(11220))
            {
                ShowStory(212906);      //对话
                AddFlag(11220);
                return true;
            }
            return false;
        }
        public bool Event_7()
        {
            if (UnitDestory(11221))
            {
                ShowStory(212907);      //对话
                AddFlag(11221);
                return true;
            }
            return false;
        }

        public bool Event_8()
        {
            if (UnitDestory(11222))
            {
                ShowStory(212908);      //对话
                AddFlag(11222);
                return true;
            }
            return false;
        }
        /* 胜利条件完成：玩家回合结束时,敌人小于等于3个，撤退
        */
        //判断回合
        public bool Event_9()
        {
            // Both parts must hold: round 2 with two enemies left does not fire, nor does round 4
            // with four enemies left; round 3 with three left does.
            if (MyRoundNum >= 3 && EnemyUnitNum <= 3)
            {
                ShowStory(212909);      //对话
                Retreat(1, -1);
                return true;
            }
            return false;
        }
    }
}
