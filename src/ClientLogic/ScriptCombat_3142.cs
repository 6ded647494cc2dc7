/*
 * Opens with a dialog on round 1 and brings in six reinforcements once EnemyUnitNum drops to a
 * threshold. It then shows a dialog and sets a flag when specific units are destroyed. This script
 * never calls ExitFlag, so the flags it sets are not read here.
 */
using UnityEngine;

namespace ClientLogic
{
    public class ScriptCombat_3142 : CombatEventListener
    {
        public ScriptCombat_3142() : base()
        {
        }
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowDialog(314201);
                return true;
            }
            return false;
        }
        public bool Event_2()
        {
            // This is a threshold, not an exact count: 6 passes and so does 2, while 7 does not.
            // The six summons below are unguarded, and Event_6 watches 10115, which is one of
            // them.
            if ((EnemyUnitNum <= 6))
            {
                ShowDialog(314211);
                Summon(1, 11, 14, 10111, 60);
                Summon(1, 11, 13, 10112, 60);
                Summon(1, 11, 12, 10113, 60);
                Summon(1, 11, 11, 10114, 60);
                Summon(1, 11, 10, 10115, 60);
                Summon(1, 11, 9, 10116, 60);
                return true;
            }
            return false;
        }
        public bool Event_3()
        {
            if (UnitDestory(10140))
            {
                ShowDialog(314220);
                AddFlag(10140);
                return true;
            }
            return false;
        }
        public bool Event_4()
        {
            if (UnitDestory(10141))
            {
                ShowDialog(314221);
                AddFlag(10141);
                return true;
            }
            return false;
        }
        public bool Event_5()
        {
            if (UnitDestory(10146))
            {
                ShowDialog(314226);
                AddFlag(10146);
                return true;
            }
            return false;
        }
        public bool Event_6()
        {
            if (UnitDestory(10115))
            {
                ShowDialog(314215);
                AddFlag(10115);
                return true;
            }
            return false;
        }
    }
}
