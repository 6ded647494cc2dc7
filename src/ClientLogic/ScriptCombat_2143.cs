/*
 * Plays out a long fight built on the flag ids that earlier scripts in this document write.
 * Event_4 on round 1 rebuilds the ScriptCombat_2142 field only when none of 15401 to 15403 is
 * flagged, guarding each remaining unit by its own flag. Event_1 on round 2 summons the unflagged
 * members of the 11304 group and of 11217 to 11222, and Event_2 on round 3 summons six units with
 * no guard. Once round 6 is reached and at most three enemies remain, Event_8 adds a final wave;
 * Event_5 to Event_7 flag 15404, 10111 and 10112 when they are destroyed.
 */
using UnityEngine;
using ClientLogic;

namespace ClientLogic
{
    public class ScriptCombat_2143 : CombatEventListener
    {
        /*关卡2143
        */
        public ScriptCombat_2143()
        {
        }
        // 第2回合，开始
        public bool Event_1()
        {
            // The round tested here is 2 although the method is Event_1; method numbers do not
            // follow round numbers in this script.
            if (MyRoundNum == 2)
            {
                ShowStory(214301);      //对话
                // There are ten separate guards: with no ids flagged ten units arrive, with all
                // flagged none do, and the method still returns true.
                if (ExitFlag(11304) == false)
                {
                    Summon(1, 8, 5, 11304, 150);
                }
                if (ExitFlag(11208) == false)
                {
                    Summon(1, 7, 4, 11208, 150);
                }
                if (ExitFlag(11209) == false)
                {
                    Summon(1, 6, 4, 11209, 150);
                }
                if (ExitFlag(11210) == false)
                {
                    Summon(1, 5, 3, 11210, 150);
                }
                if (ExitFlag(11217) == false)
                {
                    Summon(1, 9, 4, 11217, 150);
                }
                if (ExitFlag(11218) == false)
                {
                    Summon(1, 8, 4, 11218, 150);
                }
                if (ExitFlag(11219) == false)
                {
                    Summon(1, 7, 3, 11219, 150);
                }
                if (ExitFlag(11220) == false)
                {
                    Summon(1, 6, 3, 11220, 150);
                }
                if (ExitFlag(11221) == false)
                {
                    Summon(1, 5, 2, 11221, 150);
                }
                if (ExitFlag(11222) == false)
                {
                    Summon(1, 4, 2, 11222, 150);
                }

                return true;
            }
            return false;
        }

        //  第3回合，开始
        public bool Event_2()
        {
            if (MyRoundNum == 3)
            {
                ShowStory(214302);      //对话
                // No ExitFlag check guards these six summons.
                Summon(1, 9, 3, 10109, 240);
                Summon(1, 8, 3, 11212, 240);
                Summon(1, 7, 2, 11213, 240);
                Summon(1, 6, 2, 11214, 240);
                Summon(1, 5, 1, 11215, 240);
                Summon(1, 4, 1, 11216, 240);

                return true;
            }
            return false;
        }

        public bool Event_4()
        {
            // All three of 15401, 15402 and 15403 must be unflagged; if ScriptCombat_2142 flagged
            // even 15402, the whole block is skipped and the method returns false.
            if (MyRoundNum == 1 && ExitFlag(15401) == false && ExitFlag(15402) == false && ExitFlag(15403) == false)
            {
                // Inside the block each unit is still checked alone: with only 11631 flagged,
                // 15404 and the other five are summoned.
                if (ExitFlag(15404) == false)
                {
                    Summon(0, 6, 9, 15404, 0);
                }
                if (ExitFlag(11630) == false)
                {
                    Summon(0, 10, 11, 11630, 0);
                }
                if (ExitFlag(11631) == false)
                {
                    Summon(0, 11, 10, 11631, 0);
                }
                if (ExitFlag(11632) == false)
                {
                    Summon(0, 9, 10, 11632, 0);
                }
                if (ExitFlag(11633) == false)
                {
                    Summon(0, 10, 12, 11633, 0);
                }
                if (ExitFlag(11634) == false)
                {
                    Summon(0, 10, 10, 11634, 0);
                }
                if (ExitFlag(11635) == false)
                {
                    Summon(0, 11, 11, 11635, 0);
                }
                return true;
            }
            return false;
        }
        public bool Event_5()
        {
            if (UnitDestory(15404))
            {
                ShowStory(214306);      //对话
                AddFlag(15404);
                return true;
            }
            return false;
        }
        public bool Event_6()
        {
            // 10111 and 10112 are summoned in this script only by Event_8 below.
            if (UnitDestory(10111))
            {
                ShowStory(214304);      //对话
                AddFlag(10111);
                return true;
            }
            return false;
        }
        public bool Event_7()
        {
            if (UnitDestory(10112))
            {
                ShowStory(214305);      //对话
                AddFlag(10112);
                return true;
            }
            return false;
        }

        public bool Event_8()
        {
            // Round 6 with three enemies fires; round 6 with four, or round 5 with any count, does
            // not.
            if (MyRoundNum >= 6 && EnemyUnitNum <= 3)
            {
                ShowStory(214303);      //对话
                // 11305 and the four units with a first argument of 0 are summoned
                // unconditionally; only 10111 and 10112 are guarded by their flags.
                Summon(1, 11, 5, 11305, 0);
                if (ExitFlag(10111) == false)
                {
                    Summon(1, 11, 4, 10111, 180);
                }
                if (ExitFlag(10112) == false)
                {
                    Summon(1, 11, 3, 10112, 180);
                }
                Summon(0, 10, 10, 12614, 180);
                Summon(0, 10, 11, 12615, 180);
                Summon(0, 11, 10, 12616, 180);
                Summon(0, 11, 11, 12617, 180);
                return true;
            }
            return false;
        }
    }
}
