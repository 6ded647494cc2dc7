/*
 * Shows a story on my round 1 and summons four units on enemy round 1 unless both 22523 and 22524
 * are destroyed. Round 3 re-summons whichever of 10204, 10205 and 10206 are unflagged, and round 5
 * adds four units if 14306 is not destroyed. Destroying 14306 calls EndGame(true). The other
 * handlers pair a destroyed id with a story and AddFlag on that id; for 10204 to 10206 they reuse
 * the story ids of ScriptCombat_4126, 4127 and 4128, which set the same flags.
 */
namespace ClientLogic
{
    public class ScriptCombat_4129 : CombatEventListener
    {
        public ScriptCombat_4129() { }

        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(412906);
                return true;
            }
            return false;
        }

        public bool Event_2()
        {
            // !(A && B) is false only when both are destroyed: with 22523 destroyed and 22524 not,
            // the wave still comes.
            if (EnemyRoundNum == 1 && !(UnitDestory(22523) && UnitDestory(22524)))
            {
                ShowStory(412901);
                Summon(1, 2, 6, 11331, 0);
                Summon(1, 1, 5, 11341, 0);
                Summon(1, 8, 2, 11338, 0);
                Summon(1, 8, 1, 11337, 0);
                return true;
            }
            return false;
        }

        public bool Event_3()
        {
            if (MyRoundNum == 3)
            {
                // Needs at least one flag unset, and each summon rechecks its own flag, so with
                // only 10204 flagged just 10205 and 10206 appear; with all three set, the else
                // branch returns true without the story.
                if (!ExitFlag(10204) || !ExitFlag(10205) || !ExitFlag(10206))
                {
                    ShowStory(412903);
                    if (!ExitFlag(10204)) Summon(1, 5, 11, 10204, 0);
                    if (!ExitFlag(10205)) Summon(1, 4, 12, 10205, 0);
                    if (!ExitFlag(10206)) Summon(1, 3, 12, 10206, 0);
                    return true;
                }
                else return true;
            }
            return false;
        }

        public bool Event_4()
        {
            // Both must hold: on round 5 with 14306 already destroyed nothing is summoned and
            // false is returned.
            if (MyRoundNum == 5 && !UnitDestory(14306))
            {
                ShowStory(412904);
                Summon(1, 4, 6, 10302, 0);
                Summon(1, 3, 6, 10303, 0);
                Summon(1, 2, 6, 10313, 0);
                Summon(1, 1, 6, 10314, 0);
                return true;
            }
            return false;
        }

        public bool Event_5()
        {
            if (UnitDestory(14306))
            {
                ShowStory(412905);
                EndGame(true);
                return true;
            }
            return false;
        }

        public bool Event_6()
        {
            if (UnitDestory(10204))
            {
                ShowStory(412602);
                AddFlag(10204);
                return true;
            }
            return false;
        }

        public bool Event_7()
        {
            if (UnitDestory(10205))
            {
                ShowStory(412702);
                AddFlag(10205);
                return true;
            }
            return false;
        }

        public bool Event_8()
        {
            if (UnitDestory(10206))
            {
                ShowStory(412802);
                AddFlag(10206);
                return true;
            }
            return false;
        }

        public bool Event_11()
        {
            // Event_11 to Event_14 flag the four round-5 units, each with its own story.
            if (UnitDestory(10302))
            {
                ShowStory(412911);
                AddFlag(10302);
                return true;
            }
            return false;
        }

        public bool Event_12()
        {
            if (UnitDestory(10303))
            {
                ShowStory(412912);
                AddFlag(10303);
                return true;
            }
            return false;
        }

        public bool Event_13()
        {
            if (UnitDestory(10313))
            {
                ShowStory(412913);
                AddFlag(10313);
                return true;
            }
            return false;
        }

        public bool Event_14()
        {
            if (UnitDestory(10314))
            {
                ShowStory(412914);
                AddFlag(10314);
                return true;
            }
            return false;
        }
    }
}
