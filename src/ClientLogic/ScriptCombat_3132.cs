/*
 * Sets up an eight-unit line with leading argument 1 and one unit with leading argument 0 on round
 * 1, skipping each summon whose flag is set. Event_2 to Event_10 each watch one of those nine
 * units, show an entry when it is destroyed and set its flag. Because the flag IDs match the
 * summon IDs, a unit whose flag has been set is not placed by the round-1 check.
 */
using UnityEngine;

namespace ClientLogic
{
    public class ScriptCombat_3132 : CombatEventListener
    {
        public ScriptCombat_3132() : base()
        {
        }
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                // The outer test reads flags 120 to 127 and passes if any is unset, while the
                // summons inside are guarded by 10120 to 10127, the IDs the handlers below set.
                // With all eight outer flags set, round 1 still returns true but shows and summons
                // nothing, including 15703.
                if (((!ExitFlag(120)) || (!ExitFlag(121)) || (!ExitFlag(122)) || (!ExitFlag(123)) || (!ExitFlag(124)) || (!ExitFlag(125)) || (!ExitFlag(126)) || (!ExitFlag(127))))
                {
                    ShowDialog(313201);
                    if (!ExitFlag(10120)) Summon(1, 7, 1, 10120, 120);
                    if (!ExitFlag(10121)) Summon(1, 6, 2, 10121, 120);
                    if (!ExitFlag(10122)) Summon(1, 5, 2, 10122, 120);
                    if (!ExitFlag(10123)) Summon(1, 4, 3, 10123, 120);
                    if (!ExitFlag(10124)) Summon(1, 3, 3, 10124, 120);
                    if (!ExitFlag(10125)) Summon(1, 2, 4, 10125, 120);
                    if (!ExitFlag(10126)) Summon(1, 1, 4, 10126, 120);
                    if (!ExitFlag(10127)) Summon(1, 0, 5, 10127, 120);
                    // Event_2 sets this unit's flag and shows story 312802, the same entry the
                    // 3128, 3129 and 3141 scripts show for it.
                    if (!ExitFlag(15703)) Summon(0, 11, 11, 15703, 60);
                    return true;
                }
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
            // Event_3 to Event_10 follow one pattern in which the dialog ID is the unit ID plus
            // 303083. For example, 10120 maps to 313203 and 10124 maps to 313207.
            if (UnitDestory(10120))
            {
                ShowDialog(313203);
                AddFlag(10120);
                return true;
            }
            return false;
        }
        public bool Event_4()
        {
            if (UnitDestory(10121))
            {
                ShowDialog(313204);
                AddFlag(10121);
                return true;
            }
            return false;
        }
        public bool Event_5()
        {
            if (UnitDestory(10122))
            {
                ShowDialog(313205);
                AddFlag(10122);
                return true;
            }
            return false;
        }
        public bool Event_6()
        {
            if (UnitDestory(10123))
            {
                ShowDialog(313206);
                AddFlag(10123);
                return true;
            }
            return false;
        }
        public bool Event_7()
        {
            if (UnitDestory(10124))
            {
                ShowDialog(313207);
                AddFlag(10124);
                return true;
            }
            return false;
        }
        public bool Event_8()
        {
            if (UnitDestory(10125))
            {
                ShowDialog(313208);
                AddFlag(10125);
                return true;
            }
            return false;
        }
        public bool Event_9()
        {
            if (UnitDestory(10126))
            {
                ShowDialog(313209);
                AddFlag(10126);
                return true;
            }
            return false;
        }
        public bool Event_10()
        {
            if (UnitDestory(10127))
            {
                ShowDialog(313210);
                AddFlag(10127);
                return true;
            }
            return false;
        }
    }
}
