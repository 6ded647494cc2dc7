/*
 * When MyRoundNum is 1, places side-0 units, including 13304 and 13305 when unflagged, and side-1
 * units 10455 and 10456, guarded the same way. Four destroy handlers turn the loss of 13304,
 * 13305, 10455 or 10456 into a story plus an AddFlag on that id. Other scripts that test these
 * flags, such as ScriptCombat_6157, can then skip those units.
 */
namespace ClientLogic
{
    public class ScriptCombat_6128 : CombatEventListener
    {
        // 汇合
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(612801);
                if (!ExitFlag(13304))
                {
                    Summon(0, 1, 7, 13304, 240);
                }
                if (!ExitFlag(13305))
                {
                    Summon(0, 1, 8, 13305, 240);
                }
                // The same id 14324 is summoned four times with different second and third
                // arguments, and none of these calls has a flag guard.
                Summon(0, 1, 9, 14324, 240);
                Summon(0, 2, 10, 14324, 240);
                Summon(0, 3, 10, 14324, 240);
                Summon(0, 4, 11, 14324, 240);
                if (!ExitFlag(10455))
                {
                    Summon(1, 16, 12, 10455, 120);
                }
                if (!ExitFlag(10456))
                {
                    Summon(1, 17, 11, 10456, 120);
                }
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
        //最后的守望者
        public bool Event_6()
        {
            // ScriptCombat_6157's Event_5 tests ExitFlag(10455) before summoning 10455 again.
            if (UnitDestory(10455))
            {
                ShowStory(612806);
                AddFlag(10455);
                return true;
            }
            return false;
        }
        //死亡恳求者
        public bool Event_7()
        {
            if (UnitDestory(10456))
            {
                ShowStory(612807);
                AddFlag(10456);
                return true;
            }
            return false;
        }
    }
}
