/*
 * Lays out the whole battle on round 1. That includes one unguarded unit, 15408, whose destruction
 * ends the game through EndGame(false), plus 15703 behind its flag and a block of units with
 * leading argument 1, eight of them flag-guarded and eight not. Event_2 to Event_10 each watch one
 * unit ID and set that ID's flag when it is destroyed; only 15703 and 10680 also show an entry.
 * Units 10680 to 10682 and 15703 use the same flag IDs as the 3126 and 3128 scripts.
 */
using UnityEngine;

namespace ClientLogic
{
    public class ScriptCombat_3141 : CombatEventListener
    {
        public ScriptCombat_3141() : base()
        {
        }
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(314101);
                // 15408 is summoned without a check and never flagged; Event_11 watches it, so
                // losing it ends the battle.
                Summon(0, 6, 12, 15408, 0);
                if (!ExitFlag(15703)) Summon(0, 10, 9, 15703, 180);
                if (!ExitFlag(11250)) Summon(1, 5, 6, 11250, 180);
                if (!ExitFlag(11251)) Summon(1, 5, 5, 11251, 180);
                if (!ExitFlag(11252)) Summon(1, 5, 4, 11252, 180);
                if (!ExitFlag(11253)) Summon(1, 5, 3, 11253, 180);
                if (!ExitFlag(11254)) Summon(1, 5, 2, 11254, 180);
                if (!ExitFlag(10680)) Summon(1, 11, 4, 10680, 180);
                if (!ExitFlag(10681)) Summon(1, 11, 3, 10681, 180);
                if (!ExitFlag(10682)) Summon(1, 11, 2, 10682, 180);
                // These eight summons have no ExitFlag check, and no handler in this script
                // watches them.
                Summon(1, 9, 4, 11233, 180);
                Summon(1, 9, 3, 11234, 180);
                Summon(1, 9, 2, 11131, 180);
                Summon(1, 7, 5, 11230, 180);
                Summon(1, 7, 4, 11231, 180);
                Summon(1, 7, 3, 11232, 180);
                Summon(1, 7, 2, 11661, 180);
                Summon(1, 7, 1, 11662, 180);
                return true;
            }
            return false;
        }
        public bool Event_2()
        {
            if (UnitDestory(15703))
            {
                ShowStory(312802);
                AddFlag(15703);
                return true;
            }
            return false;
        }
        public bool Event_3()
        {
            if (UnitDestory(10680))
            {
                ShowDialog(312606);
                AddFlag(10680);
                return true;
            }
            return false;
        }
        public bool Event_4()
        {
            if (UnitDestory(10681))
            {
                AddFlag(10681);
                return true;
            }
            return false;
        }
        public bool Event_5()
        {
            if (UnitDestory(10682))
            {
                AddFlag(10682);
                return true;
            }
            return false;
        }
        public bool Event_6()
        {
            // Event_6 to Event_10 flag 11250 to 11254, the five units guarded at the top of the
            // round-1 block.
            if (UnitDestory(11250))
            {
                AddFlag(11250);
                return true;
            }
            return false;
        }
        public bool Event_7()
        {
            if (UnitDestory(11251))
            {
                AddFlag(11251);
                return true;
            }
            return false;
        }
        public bool Event_8()
        {
            if (UnitDestory(11252))
            {
                AddFlag(11252);
                return true;
            }
            return false;
        }
        public bool Event_9()
        {
            if (UnitDestory(11253))
            {
                AddFlag(11253);
                return true;
            }
            return false;
        }
        public bool Event_10()
        {
            if (UnitDestory(11254))
            {
                AddFlag(11254);
                return true;
            }
            return false;
        }
        public bool Event_11()
        {
            if (UnitDestory(15408))
            {
                ShowStory(314102);
                EndGame(false);
                return true;
            }
            return false;
        }
    }
}
