/*
 * Summons the six side-0 units of ScriptCombat_6226 when MyRoundNum is 1, each only when no flag
 * exists for its id, with final argument 300 instead of 0. Event_2 shows a story and calls
 * Retreat(1, -1) once MyRoundNum is at least 5 while MyUnitNum is at most 2. The six destroy
 * handlers reuse ScriptCombat_6226's story ids and flag ids. A flag recorded by either class for
 * one of these ids therefore makes both classes' Event_1 skip that unit.
 */
namespace ClientLogic
{
    public class ScriptCombat_6241 : CombatEventListener
    {
        //恶人自有天收
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(624101);
                // Worked case: if 10755 and 22592 carry flags, only the four calls for 10421,
                // 13864, 22587 and 22588 run.
                if (!ExitFlag(10755))
                {
                    Summon(0, 5, 3, 10755, 300);
                }
                if (!ExitFlag(10421))
                {
                    Summon(0, 4, 4, 10421, 300);
                }
                if (!ExitFlag(13864))
                {
                    Summon(0, 3, 4, 13864, 300);
                }
                if (!ExitFlag(22587))
                {
                    Summon(0, 2, 5, 22587, 300);
                }
                if (!ExitFlag(22588))
                {
                    Summon(0, 1, 5, 22588, 300);
                }
                if (!ExitFlag(22592))
                {
                    Summon(0, 0, 6, 22592, 300);
                }
                return true;
            }
            return false;
        }
        //撤退下路
        public bool Event_2()
        {
            // Same test as ScriptCombat_6227's Event_2: MyRoundNum 7 with MyUnitNum 1 fires, while
            // MyRoundNum 7 with 3 units does not.
            if (MyRoundNum >= 5 && MyUnitNum <= 2)
            {
                ShowStory(624102);
                Retreat(1, -1);
                return true;
            }
            return false;
        }
        //天塌下来
        public bool Event_11()
        {
            // The flags recorded here for 10755 and 10421 are also read by ScriptCombat_5457's
            // Event_3 and Event_2.
            if (UnitDestory(10755))
            {
                ShowStory(622611);
                AddFlag(10755);
                return true;
            }
            return false;
        }
        //命运战胜
        public bool Event_12()
        {
            if (UnitDestory(10421))
            {
                ShowStory(622612);
                AddFlag(10421);
                return true;
            }
            return false;
        }
        //车到山前
        public bool Event_13()
        {
            if (UnitDestory(13864))
            {
                ShowStory(622613);
                AddFlag(13864);
                return true;
            }
            return false;
        }
        //血染星路
        public bool Event_14()
        {
            if (UnitDestory(22587))
            {
                ShowStory(622614);
                AddFlag(22587);
                return true;
            }
            return false;
        }
        //前路穆戈
        public bool Event_15()
        {
            if (UnitDestory(22588))
            {
                ShowStory(622615);
                AddFlag(22588);
                return true;
            }
            return false;
        }
        //大名鼎鼎
        public bool Event_16()
        {
            if (UnitDestory(22592))
            {
                ShowStory(622616);
                AddFlag(22592);
                return true;
            }
            return false;
        }
    }
}
