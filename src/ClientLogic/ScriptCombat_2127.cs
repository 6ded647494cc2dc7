/*
 * Follows the same flag-driven three-round shape as ScriptCombat_2126, with its own story ids and
 * positions. Round 1 shows a story and summons 14304 with a last argument of 0. On round 2, either
 * the units among 11304, 11208, 11209 and 11210 that ExitFlag does not report are summoned
 * together, or story 212703 plays. From round 3, Event_9 shows a story and calls Retreat(1, -1).
 * Event_3 to Event_6 flag each of those four ids on destruction, reusing the story and dialog ids
 * of ScriptCombat_2126, so both scripts write and read the same flag ids.
 */
using UnityEngine;
using ClientLogic;

namespace ClientLogic
{
    public class ScriptCombat_2127 : CombatEventListener
    {
        /*关卡2127
        */
        public ScriptCombat_2127()
        {
        }

        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(212701);      //对话
                Summon(0, 7, 11, 14304, 0);
                return true;
            }
            return false;
        }
        public bool Event_2()
        {
            if (MyRoundNum == 2)
            {
                // If all four ids are already flagged there is nothing to bring back, so story
                // 212703 plays and no roll is made.
                if (ExitFlag(11304) == false || ExitFlag(11208) == false || ExitFlag(11209) == false || ExitFlag(11210) == false)
                {
                    // A failed RandomEvent(50) also shows 212703 and returns true, so round 2
                    // always returns true.
                    if (RandomEvent(50) == true)
                    {
                        ShowStory(212702);      //对话
                        // Only unflagged ids are summoned: if just 11210 is flagged, the other
                        // three come back.
                        if (ExitFlag(11304) == false)
                        {
                            Summon(1, 2, 11, 11304, 330);
                        }
                        if (ExitFlag(11208) == false)
                        {
                            Summon(1, 1, 11, 11208, 330);
                        }
                        if (ExitFlag(11209) == false)
                        {
                            Summon(1, 2, 12, 11209, 330);
                        }
                        if (ExitFlag(11210) == false)
                        {
                            Summon(1, 1, 12, 11210, 330);
                        }
                        
                        return true;
                    }
                    else
                    {
                        ShowStory(212703);      //对话
                        return true;
                    }
                }
                else
                {
                    ShowStory(212703);      //对话
                    return true;
                }

            }
            return false;
        }
        public bool Event_3()
        {
            if (UnitDestory(11304))
            {
                // Uses ShowDialog where Event_4 to Event_6 use ShowStory.
                ShowDialog(212611);      //对话
                AddFlag(11304);
                return true;
            }
            return false;
        }
        public bool Event_4()
        {
            if (UnitDestory(11208))
            {
                ShowStory(212605);      //对话
                AddFlag(11208);
                return true;
            }
            return false;
        }
        public bool Event_5()
        {
            if (UnitDestory(11209))
            {
                ShowStory(212606);      //对话
                AddFlag(11209);
                return true;
            }
            return false;
        }
        public bool Event_6()
        {
            if (UnitDestory(11210))
            {
                ShowStory(212607);      //对话
                AddFlag(11210);
                return true;
            }
            return false;
        }
        //判断回合
        public bool Event_9()
        {
            if (MyRoundNum >= 3)
            {
                ShowStory(212608);      //对话
                Retreat(1, -1);
                return true;
            }
            return false;
        }
        //阵营城破
        public bool Event_11()
        {
            if (UnitDestory(14304))
            {
                ShowStory(212609);      //对话
                return true;
            }
            return false;
        }
    }
}
