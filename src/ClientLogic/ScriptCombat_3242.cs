/*
 * Scripts a combat in three timed waves plus four destruction handlers, with rounds matched
 * exactly: MyRoundNum 1 and 3, EnemyRoundNum 2. The first two waves summon each unit only when
 * ExitFlag for its id is false, so a wave can bring anything from none to all of its units. The
 * round-3 wave is unconditional, and its four ids are the ones Event_4 to Event_7 flag on
 * destruction and ScriptCombat_3244 Event_2 tests before summoning.
 */
namespace ClientLogic
{
    public class ScriptCombat_3242 : CombatEventListener
    {
        public ScriptCombat_3242() { }

        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowDialog(324201);
                // Sixteen conditional summons, all with first argument 1 and last argument 150;
                // with every flag set only the dialog shows, yet the method still returns true.
                if (!ExitFlag(10140)) Summon(1, 9, 2, 10140, 150);
                if (!ExitFlag(10141)) Summon(1, 10, 2, 10141, 150);
                if (!ExitFlag(10142)) Summon(1, 10, 1, 10142, 150);
                if (!ExitFlag(10143)) Summon(1, 11, 0, 10143, 150);
                if (!ExitFlag(10144)) Summon(1, 8, 2, 10144, 150);
                if (!ExitFlag(10145)) Summon(1, 9, 1, 10145, 150);
                if (!ExitFlag(10147)) Summon(1, 9, 0, 10147, 150);
                if (!ExitFlag(10149)) Summon(1, 10, 0, 10149, 150);
                if (!ExitFlag(10151)) Summon(1, 3, 2, 10151, 150);
                if (!ExitFlag(10152)) Summon(1, 4, 2, 10152, 150);
                if (!ExitFlag(10153)) Summon(1, 4, 1, 10153, 150);
                if (!ExitFlag(10154)) Summon(1, 5, 0, 10154, 150);
                if (!ExitFlag(10156)) Summon(1, 4, 3, 10156, 150);
                if (!ExitFlag(10157)) Summon(1, 5, 2, 10157, 150);
                if (!ExitFlag(10158)) Summon(1, 5, 1, 10158, 150);
                if (!ExitFlag(10160)) Summon(1, 6, 1, 10160, 150);
                return true;
            }
            return false;
        }

        public bool Event_2()
        {
            // Keyed to EnemyRoundNum rather than MyRoundNum, so it fires on a different counter
            // from Event_1 and Event_3.
            if (EnemyRoundNum == 2)
            {
                ShowStory(324209);

                // Twelve conditional summons with last argument 60; seven of the ids (10674,
                // 11273, 11277, 11278, 11279, 11280, 11282) are ones ScriptCombat_3241 flags on
                // destruction.
                if (!ExitFlag(10673)) Summon(1, 16, 10, 10673, 60);
                if (!ExitFlag(10674)) Summon(1, 17, 10, 10674, 60);
                if (!ExitFlag(10678)) Summon(1, 18, 11, 10678, 60);
                if (!ExitFlag(10679)) Summon(1, 19, 11, 10679, 60);
                if (!ExitFlag(11271)) Summon(1, 16, 11, 11271, 60);
                if (!ExitFlag(11272)) Summon(1, 17, 11, 11272, 60);
                if (!ExitFlag(11273)) Summon(1, 18, 12, 11273, 60);
                if (!ExitFlag(11277)) Summon(1, 19, 12, 11277, 60);
                if (!ExitFlag(11278)) Summon(1, 16, 12, 11278, 60);
                if (!ExitFlag(11279)) Summon(1, 17, 12, 11279, 60);
                if (!ExitFlag(11280)) Summon(1, 18, 13, 11280, 60);
                if (!ExitFlag(11282)) Summon(1, 19, 13, 11282, 60);

                return true;
            }
            return false;
        }

        public bool Event_3()
        {
            if (MyRoundNum == 3)
            {
                ShowStory(324210);
                // First argument 0, last argument 0 and no flag check, so these four appear
                // whenever round 3 is reached, whatever flags are set.
                Summon(0, 2, 10, 10609, 0);
                Summon(0, 2, 11, 10611, 0);
                Summon(0, 2, 12, 10612, 0);
                Summon(0, 2, 13, 10613, 0);
                return true;
            }
            return false;
        }

        public bool Event_4()
        {
            // Event_4 to Event_7 only record flags, one per round-3 unit, with no story.
            if (UnitDestory(10609))
            {
                AddFlag(10609);
                return true;
            }
            return false;
        }

        public bool Event_5()
        {
            if (UnitDestory(10611))
            {
                AddFlag(10611);
                return true;
            }
            return false;
        }

        public bool Event_6()
        {
            if (UnitDestory(10612))
            {
                AddFlag(10612);
                return true;
            }
            return false;
        }

        public bool Event_7()
        {
            if (UnitDestory(10613))
            {
                AddFlag(10613);
                return true;
            }
            return false;
        }
    }
}
