/*
 * Shows a story on round 1 and places five units with leading argument 0. 15705 is placed only
 * while its flag is unset, and 15603 is placed four times at different spots with no guard.
 * Event_2 sets 15705's flag when the unit is destroyed and shows the same story 322506 as the 3225
 * and 3226 scripts.
 */
using UnityEngine;

namespace ClientLogic
{
    public class ScriptCombat_3229 : CombatEventListener
    {
        public ScriptCombat_3229() : base()
        {
        }
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(322901);
                if (!ExitFlag(15705)) Summon(0, 10, 13, 15705, 60);
                Summon(0, 8, 13, 15603, 30);
                Summon(0, 6, 13, 15603, 30);
                Summon(0, 4, 13, 15603, 30);
                Summon(0, 11, 7, 15603, 30);
                return true;
            }
            return false;
        }
        public bool Event_2()
        {
            if (UnitDestory(15705))
            {
                ShowStory(322506);
                AddFlag(15705);
                return true;
            }
            return false;
        }
    }
}
