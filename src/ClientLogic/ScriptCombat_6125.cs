/*
 * Opens with two unconditional summons of ids 13304 and 13305 when MyRoundNum is 1, then watches
 * those ids with UnitDestory. When either is destroyed, its event shows a story and calls AddFlag
 * with the same id. ScriptCombat_6126, 6128, 6143 and 6157 test that id with ExitFlag before
 * summoning it.
 */
namespace ClientLogic
{
    public class ScriptCombat_6125 : CombatEventListener
    {
        //出其不意
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(612501);
                Summon(0, 0, 13, 13304, 300);
                Summon(0, 3, 13, 13305, 300);
                return true;
            }
            return false;
        }
        //离穆戈还有很远
        public bool Event_4()
        {
            if (UnitDestory(13304))
            {
                ShowStory(612504);
                AddFlag(13304);
                return true;
            }
            return false;
        }
        //牵制真不是人干的活
        public bool Event_5()
        {
            if (UnitDestory(13305))
            {
                ShowStory(612505);
                AddFlag(13305);
                return true;
            }
            return false;
        }
        //突破防线
        public bool Event_6()
        {
            // Unlike Event_4 and Event_5, this records no flag for 13606, so only the story is
            // shown.
            if (UnitDestory(13606))
            {
                ShowStory(612506);
                return true;
            }
            return false;
        }
    }
}
