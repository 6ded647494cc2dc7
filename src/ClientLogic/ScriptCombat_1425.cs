/*
 * Scripts one combat through Event methods that each test a single condition, act, and return true
 * only when it holds. On round 1 a story plays and units 13304 and 13305 are summoned; later
 * events react to a unit's destruction by showing a story and, for 13304 and 13305, flagging the
 * id with AddFlag.
 */
using UnityEngine;
using ClientLogic;

namespace ClientLogic
{
    public class ScriptCombat_1425 : CombatEventListener
    {
        /*关卡1425
        */
        public ScriptCombat_1425()
        {
        }

        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(612501);      //对话
                Summon(0, 0, 13, 13304, 300);
                Summon(0, 3, 13, 13305, 300);
                return true;
            }
            return false;
        }
        public bool Event_4()
        {
            if (UnitDestory(13304))
            {
                ShowStory(612504);      //对话
                AddFlag(13304);
                return true;
            }
            return false;
        }
        public bool Event_5()
        {
            if (UnitDestory(13305))
            {
                ShowStory(612505);      //对话
                AddFlag(13305);
                return true;
            }
            return false;
        }
        public bool Event_6()
        {
            // Only shows a story; unlike Event_4 and Event_5 it sets no flag.
            if (UnitDestory(13606))
            {
                ShowStory(612506);      //对话
                
                return true;
            }
            return false;
        }
    }
}
