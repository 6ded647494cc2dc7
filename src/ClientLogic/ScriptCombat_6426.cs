/*
 * Scripted events for one combat: each method checks one condition and, when it holds, shows a
 * story entry, runs Summon, Retreat or AddFlag calls and returns true. The round-triggered methods
 * compare MyRoundNum with 1 (Event_1), 4 (Event_2), 3 (Event_8) and 7 (Event_7), so method numbers
 * do not follow round order. Event_3 to Event_6 each watch one of the four ids that Event_2
 * summons with first argument 1, and record it with AddFlag once UnitDestory reports it.
 * ScriptCombat_6428 and later scripts pass these same ids to ExitFlag.
 */
namespace ClientLogic
{
    public class ScriptCombat_6426 : CombatEventListener
    {
        public ScriptCombat_6426()
        {
        }

        public bool Event_1()
        {
            if(MyRoundNum == 1)
            {
                ShowStory(642601);
                // Twelve summons with first argument 0. The last three pass 0 as the final
                // argument, where the others pass 210.
                Summon(0, 7, 0, 15619, 210);
                Summon(0, 8, 0, 15619, 210);
                Summon(0, 8, 1, 15619, 210);
                Summon(0, 9, 0, 15801, 210);
                Summon(0, 4, 2, 15620, 210);
                Summon(0, 5, 1, 15620, 210);
                Summon(0, 5, 2, 15620, 210);
                Summon(0, 6, 2, 15802, 210);
                Summon(0, 4, 1, 15621, 210);
                Summon(0, 1, 3, 14311, 0);
                Summon(0, 1, 4, 14311, 0);
                Summon(0, 1, 5, 14312, 0);
                return true;
            }
            return false;//事件未触发
        }

        public bool Event_2()
        {
            if (MyRoundNum == 4)
            {
                ShowStory(642602);
                // These four ids are the ones Event_3 to Event_6 watch, so a unit summoned here is
                // one UnitDestory can later report.
                Summon(1, 9, 11, 10833, 60);
                Summon(1, 10, 12, 10834, 60);
                Summon(1, 11, 12, 10835, 60);
                Summon(1, 12, 13, 10836, 60);
                return true;
            }
            return false;//事件未触发
        }

        public bool Event_3()
        {
            if(UnitDestory(10833))
            {
                ShowStory(642603);
                // The flag id equals the watched id. ScriptCombat_6428 checks this id with
                // ExitFlag before summoning 10833 again.
                AddFlag(10833);
                return true;
            }
            return false;//事件未触发
        }

        public bool Event_4()
        {
            if (UnitDestory(10834))
            {
                ShowStory(642604);
                AddFlag(10834);
                return true;
            }
            return false;//事件未触发
        }

        public bool Event_5()
        {
            if (UnitDestory(10835))
            {
                ShowStory(642605);
                AddFlag(10835);
                return true;
            }
            return false;//事件未触发
        }

        public bool Event_6()
        {
            if (UnitDestory(10836))
            {
                ShowStory(642606);
                AddFlag(10836);
                return true;
            }
            return false;//事件未触发
        }

        public bool Event_7()
        {
            if(MyRoundNum == 7)
            {
                ShowStory(642607);
                Retreat(1, -1);
                return true;
            }
            return false;//事件未触发
        }

        public bool Event_8()
        {
            if (MyRoundNum == 3)
            {
                // This fires at round 3, before Event_2 (round 4) and Event_7 (round 7), despite
                // its higher number. The second argument stays at 12 while the third runs from 1
                // to 3.
                Summon( 1, 12, 1, 15811, 60);
                Summon( 1, 12, 2, 15811, 60);
                Summon( 1, 12, 3, 15811, 60);
                return true;
            }
            return false;//事件未触发
        }

    }
}
