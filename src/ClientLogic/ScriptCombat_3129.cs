/*
 * Summons 15703 on round 1 only while its flag is unset, and Event_2 sets that flag when the unit
 * is destroyed, reusing story 312802 from the 3128 script. The other handlers each fire on the
 * destruction of one fixed unit ID: Event_3 and Event_4 also set that unit's flag, while Event_5
 * to Event_7 only show a dialog.
 */
using UnityEngine;

namespace ClientLogic
{
    public class ScriptCombat_3129 : CombatEventListener
    {
        public ScriptCombat_3129() : base()
        {
        }
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(312901);
                if (!ExitFlag(15703)) Summon(0, 5, 8, 15703, 240);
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
            if (UnitDestory(10128))
            {
                ShowStory(312903);
                AddFlag(10128);
                return true;
            }
            return false;
        }
        public bool Event_4()
        {
            if (UnitDestory(10129))
            {
                ShowStory(312904);
                AddFlag(10129);
                return true;
            }
            return false;
        }
        public bool Event_5()
        {
            // There is no AddFlag here, so destroying 10121, 10122 or 10620 leaves no flag for
            // ExitFlag to find. In the 3132 script, 10121 and 10122 are flagged and guard their
            // own summons.
            if (UnitDestory(10121))
            {
                ShowDialog(312905);
                return true;
            }
            return false;
        }
        public bool Event_6()
        {
            if (UnitDestory(10122))
            {
                ShowDialog(312906);
                return true;
            }
            return false;
        }
        public bool Event_7()
        {
            if (UnitDestory(10620))
            {
                ShowDialog(312907);
                return true;
            }
            return false;
        }
    }
}
