/*
 * Brings back both flagged groups over three rounds. Round 1 summons the unflagged units among
 * 11304, 11208, 11209 and 11210, and round 2 those among 11217 to 11222. Round 3 summons 12699
 * with a first argument of 0 instead of 1. Event_11 to Event_16 handle the destroy, story and flag
 * steps for 11217 to 11222, using the story ids of ScriptCombat_2129 and 2130.
 */
using UnityEngine;
using ClientLogic;

namespace ClientLogic
{
    public class ScriptCombat_2141 : CombatEventListener
    {
        /*关卡2141
        */
        public ScriptCombat_2141()
        {
        }
        // 第一回合，开始
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowDialog(214101);      //对话

                // Only ids that ExitFlag does not report are summoned; these are the ids flagged
                // by Event_3 to Event_6 of ScriptCombat_2126, 2127 and 2128.
                if (ExitFlag(11304) == false)
                {
                    Summon(1, 9, 9, 11304, 240);
                }
                if (ExitFlag(11208) == false)
                {
                    Summon(1, 9, 8, 11208, 240);
                }
                if (ExitFlag(11209) == false)
                {
                    Summon(1, 9, 7, 11209, 240);
                }
                if (ExitFlag(11210) == false)
                {
                    Summon(1, 9, 6, 11210, 240);
                }
                return true;
            }
            return false;
        }
        // 第2回合，开始
        public bool Event_2()
        {
            if (MyRoundNum == 2)
            {
                ShowDialog(214106);      //对话
                // The second group uses a second argument fixed at 10, with the third argument
                // stepping from 9 down to 4, one step per id.
                if (ExitFlag(11217) == false)
                {
                    Summon(1, 10, 9, 11217, 180);
                }
                if (ExitFlag(11218) == false)
                {
                    Summon(1, 10, 8, 11218, 180);
                }
                if (ExitFlag(11219) == false)
                {
                    Summon(1, 10, 7, 11219, 180);
                }
                if (ExitFlag(11220) == false)
                {
                    Summon(1, 10, 6, 11220, 180);
                }
                if (ExitFlag(11221) == false)
                {
                    Summon(1, 10, 5, 11221, 180);
                }
                if (ExitFlag(11222) == false)
                {
                    Summon(1, 10, 4, 11222, 180);
                }

                return true;
            }
            return false;
        }

        // 第3回合，开始
        public bool Event_3()
        {
            // Unlike Event_1 and Event_2, this summon is unconditional; only the round check
            // limits it, to round 3.
            if (MyRoundNum == 3)
            {
                ShowDialog(214111);      //对话
                Summon(0, 9, 11, 12699, 60);

                return true;
            }
            return false;
        }

        /// <summary>
        /// Event_11 to Event_16 handle 11217 to 11222 in order, each with the story id that
        /// ScriptCombat_2129 uses for the same unit.
        /// </summary>
        public bool Event_11()
        {
            if (UnitDestory(11217))
            {
                ShowStory(212903);      //对话
                AddFlag(11217);
                return true;
            }
            return false;
        }
        public bool Event_12()
        {
            if (UnitDestory(11218))
            {
                ShowStory(212904);      //对话
                AddFlag(11218);
                return true;
            }
            return false;
        }
        public bool Event_13()
        {
            if (UnitDestory(11219))
            {
                ShowStory(212905);      //对话
                AddFlag(11219);
                return true;
            }
            return false;
        }
        public bool Event_14()
        {
            if (UnitDestory(11220))
            {
                ShowStory(212906);      //对话
                AddFlag(11220);
                return true;
            }
            return false;
        }
        public bool Event_15()
        {
            if (UnitDestory(11221))
            {
                ShowStory(212907);      //对话
                AddFlag(11221);
                return true;
            }
            return false;
        }

        public bool Event_16()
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
