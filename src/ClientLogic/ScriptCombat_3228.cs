/*
 * Shows an opening story on round 1, summons an eight-unit wave with leading argument 1 on enemy
 * round 2, and places four units with leading argument 0 when MyRoundNum is 3. It calls Retreat(1,
 * -1) on enemy round 3. The remaining handlers set flags for destroyed units; the four round-3
 * units are flagged by Event_8, Event_10, Event_14 and Event_15, although this script summons them
 * with no ExitFlag check.
 */
using UnityEngine;

namespace ClientLogic
{
    public class ScriptCombat_3228 : CombatEventListener
    {
        public ScriptCombat_3228() : base()
        {
        }
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(322801);
                return true;
            }
            return false;
        }
        public bool Event_2()
        {
            if (EnemyRoundNum == 2)
            {
                ShowStory(322802);
                // No handler in this script watches these eight IDs.
                Summon(1, 7, 2, 21060, 120);
                Summon(1, 8, 2, 21061, 120);
                Summon(1, 9, 1, 21062, 120);
                Summon(1, 10, 1, 21071, 120);
                Summon(1, 7, 3, 21072, 120);
                Summon(1, 8, 3, 21073, 120);
                Summon(1, 9, 2, 21074, 120);
                Summon(1, 10, 2, 21075, 120);
                return true;
            }
            return false;
        }
        public bool Event_3()
        {
            if (MyRoundNum == 3)
            {
                ShowStory(322803);
                Summon(0, 4, 4, 10608, 240);
                Summon(0, 3, 3, 10610, 240);
                Summon(0, 2, 3, 10614, 240);
                Summon(0, 2, 2, 10615, 240);
                return true;
            }
            return false;
        }
        public bool Event_4()
        {
            // This shares round 3 with Event_3 but reads EnemyRoundNum, a separate counter.
            // Whether the retreat comes before or after the round-3 summons depends on how the two
            // counters advance.
            if (EnemyRoundNum == 3)
            {
                ShowStory(322804);
                Retreat(1, -1);
                return true;
            }
            return false;
        }
        public bool Event_5()
        {
            // Units 10673, 10678 and 10679 are watched here but not summoned in this script.
            if (UnitDestory(10673))
            {
                ShowStory(322805);
                AddFlag(10673);
                return true;
            }
            return false;
        }
        public bool Event_6()
        {
            if (UnitDestory(10678))
            {
                ShowStory(322806);
                AddFlag(10678);
                return true;
            }
            return false;
        }
        public bool Event_7()
        {
            if (UnitDestory(10679))
            {
                ShowStory(322807);
                AddFlag(10679);
                return true;
            }
            return false;
        }
        public bool Event_8()
        {
            if (UnitDestory(10608))
            {
                AddFlag(10608);
                return true;
            }
            return false;
        }
        public bool Event_10()
        {
            if (UnitDestory(10610))
            {
                AddFlag(10610);
                return true;
            }
            return false;
        }
        public bool Event_14()
        {
            if (UnitDestory(10614))
            {
                AddFlag(10614);
                return true;
            }
            return false;
        }
        public bool Event_15()
        {
            if (UnitDestory(10615))
            {
                AddFlag(10615);
                return true;
            }
            return false;
        }
    }
}
