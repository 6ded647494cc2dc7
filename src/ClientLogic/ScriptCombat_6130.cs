/*
 * When MyRoundNum is 1, summons 13301, 13309, 13310 and 13201 only where no flag exists, so units
 * whose loss ScriptCombat_6129 recorded are left out. Destroy handlers for those four ids and for
 * 10801, 10802, 10459 and 10460 each show a story and add the matching flag. Event_10 shows a
 * story and calls Retreat(1, -1) when MyRoundNum is 5.
 */
namespace ClientLogic
{
    public class ScriptCombat_6130 : CombatEventListener
    {
        //不堪一击
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(613001);
                if (!ExitFlag(13301))
                {
                    // Final argument is 300 here, versus 0 for the same ids in ScriptCombat_6129.
                    Summon(0, 5, 12, 13301, 300);
                }
                if (!ExitFlag(13309))
                {
                    Summon(0, 4, 13, 13309, 300);
                }
                if (!ExitFlag(13310))
                {
                    Summon(0, 3, 13, 13310, 300);
                }
                if (!ExitFlag(13201))
                {
                    Summon(0, 1, 13, 13201, 300);
                }
                return true;
            }
            return false;
        }
        //不可思议
        public bool Event_2()
        {

            if (UnitDestory(13301))
            {
                // Story id 612902 and the three in the handlers below are the same ids
                // ScriptCombat_6129 shows when these four units are destroyed.
                ShowStory(612902);
                AddFlag(13301);
                return true;
            }
            return false;
        }
        //誓言
        public bool Event_3()
        {
            if (UnitDestory(13309))
            {
                ShowStory(612903);
                AddFlag(13309);
                return true;
            }
            return false;
        }
        //倔强
        public bool Event_4()
        {
            if (UnitDestory(13310))
            {
                ShowStory(612904);
                AddFlag(13310);
                return true;
            }
            return false;
        }
        //麻烦制造者
        public bool Event_5()
        {
            if (UnitDestory(13201))
            {
                ShowStory(612905);
                AddFlag(13201);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 10801, 10802, 10459 and 10460 are not summoned by this class; the flags for 10459 and
        /// 10460 are the ones ScriptCombat_6157's Event_5 tests.
        /// </summary>
        public bool Event_6()
        {
            if (UnitDestory(10801))
            {
                ShowStory(613006);
                AddFlag(10801);
                return true;
            }
            return false;
        }
        //暴虐戙
        public bool Event_7()
        {
            if (UnitDestory(10802))
            {
                ShowStory(613007);
                AddFlag(10802);
                return true;
            }
            return false;
        }
        //魔方
        public bool Event_8()
        {
            if (UnitDestory(10459))
            {
                ShowStory(613008);
                AddFlag(10459);
                return true;
            }
            return false;
        }
        //魔方
        public bool Event_9()
        {
            if (UnitDestory(10460))
            {
                ShowStory(613009);
                AddFlag(10460);
                return true;
            }
            return false;
        }
        //回收
        public bool Event_10()
        {
            // An exact check on 5 means only the fifth round matches; MyRoundNum 4 or 6 returns
            // false. The story is shown before Retreat is called.
            if (MyRoundNum == 5)
            {
                ShowStory(613010);
                Retreat(1, -1);
                return true;
            }
            return false;
        }
    }
}
