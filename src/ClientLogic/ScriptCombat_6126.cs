/*
 * Follows ScriptCombat_6125 but summons 13304 and 13305 only when ExitFlag reports no flag for
 * them, so a unit whose flag was recorded earlier is left out. The destroy handlers record flags
 * for 13703, 13304 and 13305. Event_4 and Event_5 reuse story ids 612504 and 612505 from
 * ScriptCombat_6125.
 */
namespace ClientLogic
{
    public class ScriptCombat_6126 : CombatEventListener
    {
        //疯狂拦截
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(612601);
                if (!ExitFlag(13304))
                {
                    Summon(0, 3, 12, 13304, 0);
                }
                if (!ExitFlag(13305))
                {
                    Summon(0, 3, 13, 13305, 0);
                }
                return true;
            }
            return false;
        }
        // 未来君主
        public bool Event_3()
        {
            // 13703 is the id that ScriptCombat_6141 and 6157 guard with ExitFlag before summoning
            // it on side 1.
            if (UnitDestory(13703))
            {
                ShowStory(612603);
                AddFlag(13703);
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
    }
}
