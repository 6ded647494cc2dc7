/*
 * Brings in four units on round 2 unless flags rule them out. Event_3 to Event_6 set each unit's
 * flag when it is destroyed, which stops the matching guarded summon from running again.
 */
using UnityEngine;

namespace ClientLogic
{
    public class ScriptCombat_3130 : CombatEventListener
    {
        public ScriptCombat_3130() : base()
        {
        }
        public bool Event_1()
        {
            if (MyRoundNum == 2)
            {
                // The outer test reads flags 1221, 1222, 1306 and 1307 and passes if any one is
                // unset. Each inner summon is then guarded by its own ID, 11221 and so on. If all
                // four outer flags are set, the method still returns true on round 2 but shows and
                // summons nothing.
                if (((!ExitFlag(1221)) || (!ExitFlag(1222)) || (!ExitFlag(1306)) || (!ExitFlag(1307))))
                {
                    ShowStory(313001);
                    if (!ExitFlag(11221)) Summon(1, 1, 9, 11221, 60);
                    if (!ExitFlag(11222)) Summon(1, 2, 10, 11222, 60);
                    if (!ExitFlag(11306)) Summon(1, 3, 10, 11306, 60);
                    if (!ExitFlag(11307)) Summon(1, 4, 11, 11307, 60);
                    return true;
                }
                return true;
            }
            return false;
        }
        public bool Event_3()
        {
            if (UnitDestory(11221))
            {
                AddFlag(11221);
                return true;
            }
            return false;
        }
        public bool Event_4()
        {
            if (UnitDestory(11222))
            {
                AddFlag(11222);
                return true;
            }
            return false;
        }
        public bool Event_5()
        {
            if (UnitDestory(11306))
            {
                AddFlag(11306);
                return true;
            }
            return false;
        }
        public bool Event_6()
        {
            if (UnitDestory(11307))
            {
                AddFlag(11307);
                return true;
            }
            return false;
        }
    }
}
