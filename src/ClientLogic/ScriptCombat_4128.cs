/*
 * Follows ScriptCombat_4127 step for step, with unit and flag 10206 in place of 10205 and nonzero
 * last summon arguments (180 and 240) instead of 0.
 */
namespace ClientLogic
{
    public class ScriptCombat_4128 : CombatEventListener
    {
        public ScriptCombat_4128() { }

        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(412805);
                Summon(1, 5, 2, 15414, 180);
                Summon(1, 8, 2, 15414, 180);

                return true;
            }
            return false;
        }

        public bool Event_2()
        {
            if (EnemyRoundNum == 2)
            {
                ShowStory(412801);
                Summon(1, 1, 3, 10305, 240);
                Summon(1, 2, 4, 10306, 240);
                // The flag Event_4 sets for 10206 is also what ScriptCombat_4129 Event_3 checks
                // before summoning 10206.
                if (!ExitFlag(10206)) Summon(1, 3, 4, 10206, 240);
                return true;
            }
            return false;
        }

        public bool Event_4()
        {
            if (UnitDestory(10206))
            {
                ShowStory(412802);
                AddFlag(10206);
                return true;
            }
            return false;
        }

        public bool Event_5()
        {
            // Same three-unit condition and story 412703 as ScriptCombat_4127 Event_5; while any
            // one of the three is not reported destroyed, the method returns false.
            if (UnitDestory(14305) && UnitDestory(14309) && UnitDestory(14310))
            {
                ShowStory(412703);
                EndGame(true);
                return true;
            }
            return false;
        }
    }
}
