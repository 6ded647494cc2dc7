/*
 * When MyRoundNum is 1, shows story 612701 and summons 13623 and 13624 unless their flags exist.
 * The destroy handlers for those two ids and for 13607 each show a story and add the matching
 * flag. Event_4 and Event_5 show story ids 614104 and 614105, the same ones ScriptCombat_6141 uses
 * for these units.
 */
namespace ClientLogic
{
    public class ScriptCombat_6127 : CombatEventListener
    {   
        //独行其是
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(612701);
                if (!ExitFlag(13623))
                {
                    Summon(0, 1, 4, 13623, 180);
                }
                if (!ExitFlag(13624))
                {
                    Summon(0, 2, 4, 13624, 180);
                }
                return true;
            }
            return false;
        }
        //绊马索
        public bool Event_4()
        {
            if (UnitDestory(13623))
            {
                ShowStory(614104);
                AddFlag(13623);
                return true;
            }
            return false;
        }
        //人材
        public bool Event_5()
        {
            if (UnitDestory(13624))
            {
                ShowStory(614105);
                AddFlag(13624);
                return true;
            }
            return false;
        }
        //突破防线
        public bool Event_6()
        {
            // The flag recorded for 13607 is the one ScriptCombat_6157's Event_2 tests before
            // summoning 13607.
            if (UnitDestory(13607))
            {
                ShowStory(612706);
                AddFlag(13607);
                return true;
            }
            return false;
        }
    }
}
