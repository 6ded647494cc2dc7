/*
 * Combat script whose summons depend on flags recorded by earlier scripts. Before summoning ids
 * 10833 to 10836 (flagged in ScriptCombat_6426) and 14006 to 14009 (flagged in ScriptCombat_6427),
 * it calls ExitFlag and skips any id already flagged. Event_1 to Event_3 fire on MyRoundNum 1, 2
 * and 4. Event_4 to Event_10 each watch one id with UnitDestory, show the story entry numbered
 * 6428 followed by the event number, and AddFlag that id.
 */
namespace ClientLogic
{
    public class ScriptCombat_6428 : CombatEventListener

    {
        public ScriptCombat_6428()
        {
        }
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(642801);
              
                    // Each guarded summon is independent. For example, if only 10834 was flagged,
                    // 10833, 10835 and 10836 are still summoned and only 10834 is skipped.
                    if (!ExitFlag(10833))
                    {
                        Summon(1, 10, 5, 10833, 240);
                    }
                    if (!ExitFlag(10834))
                    {
                        Summon(1, 11, 5, 10834, 240);
                }
                    if (!ExitFlag(10835))
                    {
                        Summon(1, 12, 6, 10835, 240);
                    }
                    if (!ExitFlag(10836))
                    {
                        Summon(1, 13, 6, 10836, 240);
                    }
                // These seven summons with first argument 0 run unconditionally, after the guarded
                // ones, every time this event fires.
                Summon(0, 7, 13, 14311, 0);
                Summon(0, 8, 13, 14312, 0);
                Summon(0, 9, 13, 14311, 0);
                Summon(0, 4, 12, 14620, 0);
                Summon(0, 6, 11, 14620, 0);
                Summon(0, 10, 11, 14620, 0);
                Summon(0, 12, 12, 14620, 0);
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_2()
        {
            if (MyRoundNum == 2)
            {
                ShowStory(642802);
                Summon(1, 0, 5, 14717, 210);
                Summon(1, 0, 6, 14717, 210);
                Summon(1, 1, 5, 14717, 210);
                Summon(1, 1, 6, 14717, 210);
                // The four 14717 summons above always run; only the 14006 to 14009 units depend on
                // flags.
                if (!ExitFlag(14006))
                { Summon(1, 0, 3, 14006, 210); }
                
                if (!ExitFlag(14007))
                { Summon(1, 0, 4, 14007, 210); }
                
                if (!ExitFlag(14008))
                { Summon(1, 1, 3, 14008, 210); }
                
                if (!ExitFlag(14009))
                {Summon(1, 1, 4, 14009, 210); }
               
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_3()
        {
            if (MyRoundNum == 4)
            {
                ShowStory(642803);
                Summon(0, 10, 12, 15201, 30);
                Summon(0, 11, 11, 15202, 30);
                Summon(0, 12, 11, 15203, 30);
                // Ids 15215 to 15217 are guarded here and are also flagged by Event_8 to Event_10
                // below. ScriptCombat_6441 flags the same ids with the same story entries.
                if (!ExitFlag(15215))
                { Summon(1, 4, 1, 15215, 210);}
                if (!ExitFlag(15216))
                { Summon(1, 5, 0, 15216, 210);}
                if (!ExitFlag(15217))
                { Summon(1, 6, 0, 15217, 210); }
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_4()
        {
            // Ids 13704, 13705, 14201 and 14202 are watched here but never summoned by this class.
            // ScriptCombat_6457 passes all four to ExitFlag before summoning them.
            if (UnitDestory(13704))
            {
                ShowStory(642804);
                AddFlag(13704);
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_5()
        {
            if (UnitDestory(13705))
            {
                ShowStory(642805);
                AddFlag(13705);
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_6()
        {
            if (UnitDestory(14201))
            {
                ShowStory(642806);
                AddFlag(14201);
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_7()
        {
            if (UnitDestory(14202))
            {
                ShowStory(642807);
                AddFlag(14202);
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_8()
        {
            if (UnitDestory(15215))
            {
                ShowStory(642808);
                AddFlag(15215);
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_9()
        {
            if (UnitDestory(15216))
            {
                ShowStory(642809);
                AddFlag(15216);
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_10()
        {
            if (UnitDestory(15217))
            {
                ShowStory(642810);
                AddFlag(15217);
                return true;
            }
            return false;//事件未触发
        }

    }
}
