/*
 * Places four units with leading argument 0 on round 1 and flags each one when it is destroyed.
 * Event_2 shows story 323002 for unit 11271, which is not summoned here. The summons are unguarded
 * in this script, and IDs 11221 and 11222 are the same ones the 3130 script checks before
 * summoning.
 */
using UnityEngine;

namespace ClientLogic
{
    public class ScriptCombat_3230 : CombatEventListener
    {
        public ScriptCombat_3230() : base()
        {
        }
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(323001);
                Summon(0, 9, 11, 11220, 300);
                Summon(0, 8, 12, 11221, 300);
                Summon(0, 7, 12, 11222, 300);
                Summon(0, 10, 11, 11223, 300);
                return true;
            }
            return false;
        }
        public bool Event_2()
        {
            // Event_2 is the only handler here that shows anything; Event_3 to Event_6 only set
            // flags.
            if (UnitDestory(11271))
            {
                ShowStory(323002);
                AddFlag(11271);
                return true;
            }
            return false;
        }
        public bool Event_3()
        {
            if (UnitDestory(11220))
            {
                AddFlag(11220);
                return true;
            }
            return false;
        }
        public bool Event_4()
        {
            if (UnitDestory(11221))
            {
                AddFlag(11221);
                return true;
            }
            return false;
        }
        public bool Event_5()
        {
            if (UnitDestory(11222))
            {
                AddFlag(11222);
                return true;
            }
            return false;
        }
        public bool Event_6()
        {
            if (UnitDestory(11223))
            {
                AddFlag(11223);
                return true;
            }
            return false;
        }
    }
}
