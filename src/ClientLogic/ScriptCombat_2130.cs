/*
 * Continues with the six units of ScriptCombat_2129. Round 1 shows a story and summons each of
 * 11217 to 11222 that ExitFlag does not report, and round 2 does the same for 10608 and 10609.
 * Event_3 to Event_8 repeat the destroy, story and flag handling of ScriptCombat_2129 with the
 * same story ids, so the same flags are written whichever script the unit is destroyed in.
 */
using UnityEngine;
using ClientLogic;

namespace ClientLogic
{
    public class ScriptCombat_2130 : CombatEventListener
    {
        /*关卡2130
        */
        public ScriptCombat_2130()
        {
        }
        // 第一回合，开始
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(213001);      //对话
                // Each summon is guarded separately: with 11217 and 11222 flagged, four units
                // appear, at the positions given for 11218 to 11221.
                if (ExitFlag(11217) == false)
                {
                    Summon(1, 6, 3, 11217, 300);
                }
                if (ExitFlag(11218) == false)
                {
                    Summon(1, 5, 3, 11218, 300);
                }
                if (ExitFlag(11219) == false)
                {
                    Summon(1, 4, 4, 11219, 300);
                }
                if (ExitFlag(11220) == false)
                {
                    Summon(1, 3, 3, 11220, 300);
                }
                if (ExitFlag(11221) == false)
                {
                    Summon(1, 2, 4, 11221, 300);
                }
                if (ExitFlag(11222) == false)
                {
                    Summon(1, 1, 4, 11222, 300);
                }

                // Returns true even when every id was flagged and nothing was summoned; only the
                // round number decides the result.
                return true;
            }
            return false;
        }
        // 第二回合，开始
        public bool Event_2()
        {
            if (MyRoundNum == 2)
            {
                ShowStory(213011);      //对话
                // The same per-id guard is applied to 10608 and 10609, which ScriptCombat_2341
                // summons on its round 1 without a guard.
                if (ExitFlag(10608) == false)
                {
                    Summon(1, 7, 10, 10608, 300);
                }
                if (ExitFlag(10609) == false)
                {
                    Summon(1, 6, 11, 10609, 300);
                }

                return true;
            }
            return false;
        }

        public bool Event_3()
        {
            // ScriptCombat_2141 and 2143 test this id with ExitFlag before summoning 11217.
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
    }
}
