/*
 * Places four unguarded units with leading argument 0 on round 1 and sets a flag for each one when
 * it is destroyed. It shows story 323002 when unit 11272, which is not summoned here, is
 * destroyed.
 */
using UnityEngine;

namespace ClientLogic
{
    public class ScriptCombat_3231 : CombatEventListener
    {
        public ScriptCombat_3231() : base()
        {
        }
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(323101);
                // Each of these four IDs has a handler below that sets its flag, but no ExitFlag
                // check here reads those flags, so all four are summoned whenever round 1 is
                // handled.
                Summon(0, 8, 10, 11208, 60);
                Summon(0, 9, 10, 11210, 60);
                Summon(0, 10, 11, 11218, 60);
                Summon(0, 11, 11, 11219, 60);
                return true;
            }
            return false;
        }
        public bool Event_2()
        {
            if (UnitDestory(11272))
            {
                ShowStory(323002);
                AddFlag(11272);
                return true;
            }
            return false;
        }
        public bool Event_3()
        {
            if (UnitDestory(11208))
            {
                AddFlag(11208);
                return true;
            }
            return false;
        }
        public bool Event_4()
        {
            if (UnitDestory(11210))
            {
                AddFlag(11210);
                return true;
            }
            return false;
        }
        public bool Event_5()
        {
            if (UnitDestory(11218))
            {
                AddFlag(11218);
                return true;
            }
            return false;
        }
        public bool Event_6()
        {
            if (UnitDestory(11219))
            {
                AddFlag(11219);
                return true;
            }
            return false;
        }
    }
}
