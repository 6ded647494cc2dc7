/*
 * Places six units on round 1 whose loss ends the battle. On round 3 it brings in one of four unit
 * layouts, chosen by up to three RandomEvent(25) checks. The remaining handlers record destroyed
 * units with AddFlag: 10604 and 10605 guard the round-3 summons here, and 11306 and 11307 are the
 * IDs the 3130 script checks before summoning.
 */
using UnityEngine;

namespace ClientLogic
{
    public class ScriptCombat_3131 : CombatEventListener
    {
        public ScriptCombat_3131() : base()
        {
        }
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(313101);
                // These six summons are unguarded, and Event_4 watches exactly these IDs.
                Summon(0, 4, 9, 14499, 0);
                Summon(0, 4, 11, 14498, 0);
                Summon(0, 4, 13, 14497, 0);
                Summon(0, 8, 8, 14496, 0);
                Summon(0, 8, 10, 14495, 0);
                Summon(0, 8, 12, 14494, 0);
                return true;
            }
            return false;
        }
        public bool Event_2()
        {
            if (MyRoundNum == 3)
            {
                ShowStory(313102);
                // The checks run in order, and the first one that passes picks its layout and
                // returns. For example, if the first check fails and the second passes, the second
                // layout is used; if all three fail, the last three summon lines run.
                if (RandomEvent(25))
                {
                    // Two of the three summons here test the same flag 11224, and nothing in this
                    // method sets that flag between the two tests.
                    if (!ExitFlag(11224)) Summon(1, 2, 13, 11224, 300);
                    if (!ExitFlag(10604)) Summon(1, 3, 11, 10604, 300);
                    if (!ExitFlag(11224)) Summon(1, 11, 9, 11224, 300);
                    return true;
                }
                if (RandomEvent(25))
                {
                    if (!ExitFlag(10604)) Summon(1, 9, 8, 10604, 60);
                    if (!ExitFlag(11224)) Summon(1, 11, 6, 11224, 60);
                    if (!ExitFlag(10605)) Summon(1, 10, 11, 10605, 60);
                    if (!ExitFlag(11224)) Summon(1, 8, 13, 11224, 60);
                    return true;
                }
                if (RandomEvent(25))
                {
                    if (!ExitFlag(11224)) Summon(1, 10, 8, 11224, 60);
                    if (!ExitFlag(11224)) Summon(1, 5, 13, 11224, 300);
                    if (!ExitFlag(10604)) Summon(1, 8, 10, 10604, 300);
                    return true;
                }
                if (!ExitFlag(11224)) Summon(1, 1, 5, 11224, 240);
                if (!ExitFlag(11224)) Summon(1, 11, 13, 11224, 60);
                if (!ExitFlag(10604)) Summon(1, 3, 4, 10604, 240);
                return true;
            }
            return false;
        }
        public bool Event_4()
        {
            // The || chain stops at the first destroyed unit it finds, so losing any one of the
            // six units ends the game through EndGame(false).
            if (UnitDestory(14499) || UnitDestory(14498) || UnitDestory(14497) || UnitDestory(14496) || UnitDestory(14495) || UnitDestory(14494))
            {
                ShowStory(313104);
                EndGame(false);
                return true;
            }
            return false;
        }
        public bool Event_5()
        {
            if (UnitDestory(11306))
            {
                AddFlag(11306);
                return true;
            }
            return false;
        }
        public bool Event_6()
        {
            if (UnitDestory(11307))
            {
                AddFlag(11307);
                return true;
            }
            return false;
        }
        public bool Event_7()
        {
            if (UnitDestory(10604))
            {
                AddFlag(10604);
                return true;
            }
            return false;
        }
        public bool Event_8()
        {
            if (UnitDestory(10605))
            {
                AddFlag(10605);
                return true;
            }
            return false;
        }
    }
}
