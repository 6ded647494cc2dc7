/*
 * Runs a three-round encounter around four flagged units, 11304, 11208, 11209 and 11210. Round 1
 * shows a story and summons 14304; round 2 either brings back those four units or shows story
 * 212603; from round 3 Event_9 shows a story and calls Retreat(1, -1). Event_3 to Event_6 call
 * AddFlag on each of the four once it is destroyed. Event_2 here, like ScriptCombat_2127, 2128,
 * 2141 and 2143, reads the same ids with ExitFlag, so a flagged unit is left out of those summons.
 */
using UnityEngine;
using ClientLogic;

namespace ClientLogic
{
    public class ScriptCombat_2126 : CombatEventListener
    {
        /*关卡2126
        */
        public ScriptCombat_2126()
        {
        }

        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(212601);      //对话
                Summon(0, 4, 12, 14304, 30);
                return true;
            }
            return false;
        }
        public bool Event_2()
        {
            if (MyRoundNum == 2)
            {
                // The roll is reached only while at least one of the four ids is unflagged; once
                // all four are flagged, the else branch shows story 212603 without any roll.
                if (ExitFlag(11304) == false || ExitFlag(11208) == false || ExitFlag(11209) == false || ExitFlag(11210) == false)
                {
                    // Whichever way RandomEvent(50) goes, the method returns true, so on round 2
                    // it never returns false.
                    if (RandomEvent(50) == true)
                    {
                        ShowStory(212602);      //对话
                        // Each id is tested on its own: with 11304 and 11209 already flagged, only
                        // 11208 and 11210 are summoned.
                        if (ExitFlag(11304) == false)
                        {
                            Summon(1, 6, 10, 11304, 90);
                        }
                        if (ExitFlag(11208) == false)
                        {
                            Summon(1, 6, 9, 11208, 90);
                        }
                        if (ExitFlag(11209) == false)
                        {
                            Summon(1, 7, 9, 11209, 90);
                        }
                        if (ExitFlag(11210) == false)
                        {
                            Summon(1, 7, 8, 11210, 90);
                        }
                        
                        return true;
                    }
                    else
                    {
                        ShowStory(212603);      //对话
                        return true;
                    }
                }
                else
                {
                    ShowStory(212603);      //对话
                    return true;
                }

            }
            return false;
        }
        public bool Event_3()
        {
            if (UnitDestory(11304))
            {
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
            // Reacts to the loss of 14304, the unit from Event_1, with a story only; no flag is
            // set for it.
            if (UnitDestory(14304))
            {
                ShowStory(212609);      //对话
                return true;
            }
            return false;
        }
    }
}
