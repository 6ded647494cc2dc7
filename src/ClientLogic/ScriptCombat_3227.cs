/*
 * Shows an opening story on round 1, summons nine units with leading argument 1 on enemy round 2,
 * and calls Retreat(1, -1) on enemy round 4. The remaining handlers each watch one unit ID and,
 * when it is destroyed, show a story entry and set that ID's flag. Nothing here reads those flags
 * back with ExitFlag.
 */
using UnityEngine;

namespace ClientLogic
{
    public class ScriptCombat_3227 : CombatEventListener
    {
        public ScriptCombat_3227() : base()
        {
        }
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(322701);
                return true;
            }
            return false;
        }
        public bool Event_2()
        {
            if (EnemyRoundNum == 2)
            {
                ShowStory(322702);
                // None of these summons is guarded, and all of them pass 0 as the last argument;
                // of these IDs, only 10151 is watched, by Event_4.
                Summon(1, 11, 9, 10151, 0);
                Summon(1, 10, 10, 21101, 0);
                Summon(1, 10, 11, 21102, 0);
                Summon(1, 10, 12, 21103, 0);
                Summon(1, 10, 13, 21104, 0);
                Summon(1, 11, 10, 21105, 0);
                Summon(1, 11, 11, 21106, 0);
                Summon(1, 11, 12, 21107, 0);
                Summon(1, 11, 13, 21108, 0);
                return true;
            }
            return false;
        }
        public bool Event_3()
        {
            // Here the retreat depends only on EnemyRoundNum, not on EnemyUnitNum as in the 3225
            // and 3226 scripts.
            if (EnemyRoundNum == 4)
            {
                ShowStory(322703);
                Retreat(1, -1);
                return true;
            }
            return false;
        }
        public bool Event_4()
        {
            // Story IDs rise by one with each handler, from 10151 showing 322704 in Event_4 up to
            // 11277 showing 322711 in Event_11. The unit IDs do not follow a fixed step, so
            // neither ID can be computed from the other.
            if (UnitDestory(10151))
            {
                ShowStory(322704);
                AddFlag(10151);
                return true;
            }
            return false;
        }
        public bool Event_5()
        {
            if (UnitDestory(10152))
            {
                ShowStory(322705);
                AddFlag(10152);
                return true;
            }
            return false;
        }
        public bool Event_6()
        {
            if (UnitDestory(10153))
            {
                ShowStory(322706);
                AddFlag(10153);
                return true;
            }
            return false;
        }
        public bool Event_7()
        {
            if (UnitDestory(10154))
            {
                ShowStory(322707);
                AddFlag(10154);
                return true;
            }
            return false;
        }
        public bool Event_8()
        {
            if (UnitDestory(10156))
            {
                ShowStory(322708);
                AddFlag(10156);
                return true;
            }
            return false;
        }
        public bool Event_9()
        {
            if (UnitDestory(10157))
            {
                ShowStory(322709);
                AddFlag(10157);
                return true;
            }
            return false;
        }
        public bool Event_10()
        {
            if (UnitDestory(10160))
            {
                ShowStory(322710);
                AddFlag(10160);
                return true;
            }
            return false;
        }
        public bool Event_11()
        {
            if (UnitDestory(11277))
            {
                ShowStory(322711);
                AddFlag(11277);
                return true;
            }
            return false;
        }
    }
}
