/*
 * Scripts one combat as condition-checked handlers: each Event_N tests a round counter, a unit
 * count or UnitDestory for one id, runs its actions, and returns true only when that test passed,
 * false otherwise. The round-1 handler shows a dialog and summons a fixed army, skipping five ids
 * whose flag ExitFlag reports set. Most later handlers pair a destroyed id with a story and an
 * AddFlag call on that same id. Every id flagged here is one that ScriptCombat_3242 tests with
 * ExitFlag before summoning, so the flags written here gate summons there.
 */
namespace ClientLogic
{
    public class ScriptCombat_3241 : CombatEventListener
    {
        public ScriptCombat_3241() { }

        public bool Event_1()
        {
            // Compared with ==, so the whole setup runs only while MyRoundNum is exactly 1.
            if (MyRoundNum == 1)
            {
                ShowDialog(324101);
                // Five unconditional summons with first argument 0 all use id 15418, so that id
                // names more than one unit.
                Summon(0, 15, 7, 15418, 60);
                Summon(0, 16, 3, 15418, 60);
                Summon(0, 16, 5, 15418, 60);
                Summon(0, 14, 11, 15418, 60);
                Summon(0, 17, 9, 15418, 60);
                // 15705 is summoned only when ExitFlag(15705) is false; no handler in this class
                // sets that flag.
                if (!ExitFlag(15705)) Summon(0, 18, 11, 15705, 60);

                // The remaining summons all pass 1 as first argument, in groups of four sharing a
                // last argument: 330, 120, 270, then 240 for the conditional group.
                Summon(1, 14, 13, 15604, 330);
                Summon(1, 16, 13, 15604, 330);
                Summon(1, 13, 13, 15704, 330);
                Summon(1, 15, 13, 15704, 330);

                Summon(1, 16, 1, 21083, 120);
                Summon(1, 17, 0, 21084, 120);
                Summon(1, 18, 0, 21085, 120);
                Summon(1, 16, 0, 21086, 120);

                Summon(1, 2, 13, 21087, 270);
                Summon(1, 1, 12, 21088, 270);
                Summon(1, 1, 13, 21089, 270);
                Summon(1, 0, 13, 21090, 270);

                // Each of these four ids has a handler below (Event_7, Event_4, Event_5, Event_6)
                // that calls AddFlag on it once it is destroyed, and that flag is what these tests
                // read.
                if (!ExitFlag(11277)) Summon(1, 5, 7, 11277, 240);
                if (!ExitFlag(10151)) Summon(1, 3, 7, 10151, 240);
                if (!ExitFlag(10152)) Summon(1, 2, 7, 10152, 240);
                if (!ExitFlag(10153)) Summon(1, 1, 6, 10153, 240);
                return true;
            }
            return false;
        }

        public bool Event_2()
        {
            // Threshold check with <=: a count of 9 leaves it false, 8 or fewer makes it true and
            // triggers the story and Retreat(1).
            if (EnemyUnitNum <= 8)
            {
                ShowStory(324106);
                Retreat(1);
                return true;
            }
            return false;
        }

        public bool Event_4()
        {
            // The flag id always equals the tested unit id in Event_4 through Event_19, each with
            // its own story.
            if (UnitDestory(10151))
            {
                ShowStory(322704);
                AddFlag(10151);
                return true;
            }
            return false;
        }

        public bool Event_5()
        {
            if (UnitDestory(10152))
            {
                ShowStory(322705);
                AddFlag(10152);
                return true;
            }
            return false;
        }

        public bool Event_6()
        {
            if (UnitDestory(10153))
            {
                ShowStory(322706);
                AddFlag(10153);
                return true;
            }
            return false;
        }

        public bool Event_7()
        {
            if (UnitDestory(11277))
            {
                ShowStory(322711);
                AddFlag(11277);
                return true;
            }
            return false;
        }

        public bool Event_8()
        {
            // 10674 is not summoned in this class; ScriptCombat_3242 summons it in its Event_2
            // only while its flag is unset.
            if (UnitDestory(10674))
            {
                ShowStory(324108);
                AddFlag(10674);
                return true;
            }
            return false;
        }

        public bool Event_10()
        {
            if (UnitDestory(10140))
            {
                ShowStory(324110);
                AddFlag(10140);
                return true;
            }
            return false;
        }

        public bool Event_11()
        {
            if (UnitDestory(10141))
            {
                ShowStory(324111);
                AddFlag(10141);
                return true;
            }
            return false;
        }

        public bool Event_12()
        {
            if (UnitDestory(10142))
            {
                ShowStory(324112);
                AddFlag(10142);
                return true;
            }
            return false;
        }

        public bool Event_13()
        {
            if (UnitDestory(10143))
            {
                ShowStory(324113);
                AddFlag(10143);
                return true;
            }
            return false;
        }

        public bool Event_14()
        {
            if (UnitDestory(10144))
            {
                ShowStory(324114);
                AddFlag(10144);
                return true;
            }
            return false;
        }

        public bool Event_15()
        {
            if (UnitDestory(10145))
            {
                ShowStory(324115);
                AddFlag(10145);
                return true;
            }
            return false;
        }

        public bool Event_17()
        {
            if (UnitDestory(10147))
            {
                ShowStory(324117);
                AddFlag(10147);
                return true;
            }
            return false;
        }

        public bool Event_18()
        {
            if (UnitDestory(10158))
            {
                ShowStory(324118);
                AddFlag(10158);
                return true;
            }
            return false;
        }

        public bool Event_19()
        {
            if (UnitDestory(10149))
            {
                ShowStory(324119);
                AddFlag(10149);
                return true;
            }
            return false;
        }

        public bool Event_23()
        {
            // Event_23 to Event_27 record the flag without a story; ScriptCombat_3242 Event_2
            // checks these same five ids.
            if (UnitDestory(11273))
            {
                AddFlag(11273);
                return true;
            }
            return false;
        }

        public bool Event_24()
        {
            if (UnitDestory(11278))
            {
                AddFlag(11278);
                return true;
            }
            return false;
        }

        public bool Event_25()
        {
            if (UnitDestory(11279))
            {
                AddFlag(11279);
                return true;
            }
            return false;
        }

        public bool Event_26()
        {
            if (UnitDestory(11280))
            {
                AddFlag(11280);
                return true;
            }
            return false;
        }

        public bool Event_27()
        {
            if (UnitDestory(11282))
            {
                AddFlag(11282);
                return true;
            }
            return false;
        }
    }
}
