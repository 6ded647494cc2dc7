/*
 * Shows an opening story on round 1 with one guarded summon of unit 15703, then reacts to the
 * destruction of single units. Each handler shows an entry, records the unit's ID with AddFlag and
 * returns true, or returns false while its unit still stands. Only 15703 is both summoned and
 * watched here; the other watched IDs are not summoned in this script.
 */
using UnityEngine;

namespace ClientLogic
{
    public class ScriptCombat_3128 : CombatEventListener
    {
        public ScriptCombat_3128() : base()
        {
        }
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(312801);
                // This summon is skipped once flag 15703 is set, which Event_2 does when the unit
                // is destroyed. The last argument is 0 here, where 3126 passes 30 for the same ID.
                if (!ExitFlag(15703)) Summon(0, 2, 11, 15703, 0);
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
            if (UnitDestory(10171))
            {
                ShowDialog(312803);
                AddFlag(10171);
                return true;
            }
            return false;
        }
        public bool Event_4()
        {
            if (UnitDestory(10172))
            {
                ShowDialog(312804);
                AddFlag(10172);
                return true;
            }
            return false;
        }
        public bool Event_5()
        {
            if (UnitDestory(10174))
            {
                ShowDialog(312805);
                AddFlag(10174);
                return true;
            }
            return false;
        }
        public bool Event_6()
        {
            if (UnitDestory(10178))
            {
                ShowDialog(312806);
                AddFlag(10178);
                return true;
            }
            return false;
        }
        public bool Event_7()
        {
            if (UnitDestory(11115))
            {
                ShowDialog(312807);
                AddFlag(11115);
                return true;
            }
            return false;
        }
    }
}
