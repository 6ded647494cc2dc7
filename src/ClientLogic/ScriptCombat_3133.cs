/*
 * Places unit 15703 on round 1 if its flag is unset and two more units on round 2, and shows a
 * dialog when certain units are destroyed. None of these handlers calls AddFlag, so nothing here
 * sets 15703's flag or records a loss.
 */
using UnityEngine;

namespace ClientLogic
{
    public class ScriptCombat_3133 : CombatEventListener
    {
        public ScriptCombat_3133() : base()
        {
        }
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                if (!ExitFlag(15703)) Summon(0, 5, 4, 15703, 180);
                return true;
            }
            return false;
        }
        public bool Event_2()
        {
            if (UnitDestory(10650))
            {
                ShowDialog(313301);
                return true;
            }
            return false;
        }
        public bool Event_3()
        {
            if (MyRoundNum == 2)
            {
                ShowDialog(313304);
                // These summons are unguarded, so 10656 and 10657 are placed on every pass through
                // round 2; Event_4 and Event_5 watch these two IDs.
                Summon(1, 10, 12, 10656, 60);
                Summon(1, 11, 12, 10657, 60);
                return true;
            }
            return false;
        }
        public bool Event_4()
        {
            if (UnitDestory(10656))
            {
                ShowDialog(313310);
                return true;
            }
            return false;
        }
        public bool Event_5()
        {
            if (UnitDestory(10657))
            {
                ShowDialog(313311);
                return true;
            }
            return false;
        }
    }
}
