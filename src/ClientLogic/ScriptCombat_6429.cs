/*
 * Combat script with three round-triggered setup events and a set of flag events. Event_1 (round
 * 1) and Event_3 (round 3) summon with first argument 0 unconditionally. Event_2 (round 2) summons
 * 15211 to 15213 and 10742 to 10745 with first argument 1, skipping any id that ExitFlag reports.
 * Event_4 to Event_13 (there is no Event_10) each watch one id, show the story entry numbered 6429
 * followed by the event number, and AddFlag that id. ScriptCombat_6457 later checks 10742 to 10745
 * with ExitFlag.
 */
namespace ClientLogic
{
    public class ScriptCombat_6429 : CombatEventListener

    {
        public ScriptCombat_6429()
        {
        }
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(642901);
                Summon(0, 9, 1, 15619, 180);
                Summon(0, 10, 1, 15619, 180);
                Summon(0, 11, 1, 15619, 180);
                Summon(0, 10, 2, 15801, 180);
                Summon(0, 12, 1, 15620, 180);
                Summon(0, 13, 1, 15620, 180);
                Summon(0, 14, 1, 15620, 180);
                Summon(0, 12, 2, 15802, 180);
                Summon(0, 14, 2, 15621, 180);
                Summon(0, 1, 0, 14311, 240);
                Summon(0, 2, 1, 14311, 240);
                Summon(0, 3, 1, 14312, 240);
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_2()
        {
            if (MyRoundNum == 2)
            {
                ShowStory(642902);
                // For example, if 15212 and 10743 were flagged, five of the seven units are
                // summoned and those two are skipped.
                if (!ExitFlag(15211))
                { Summon(1, 12, 13, 15211, 30); }
                
                if (!ExitFlag(15212))
                {Summon(1, 13, 12, 15212, 30); }
               
                if (!ExitFlag(15213))
                { Summon(1, 14, 12, 15213, 30);}
                
                // These four pass 0 as the final argument, while 15211 to 15213 pass 30.
                if (!ExitFlag(10742))
                {Summon(1, 1, 10, 10742, 0);}
               
                if (!ExitFlag(10743))
                { Summon(1, 1, 11, 10743, 0);}
               
                if (!ExitFlag(10744))
                { Summon(1, 1, 12, 10744, 0);}

                if (!ExitFlag(10745))
                {Summon(1, 1, 13, 10745, 0);}
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_3()
        {
            if (MyRoundNum == 3)
            {
                ShowStory(642903);
                Summon(0, 0, 3, 15201, 240);
                Summon(0, 0, 4, 15202, 240);
                Summon(0, 0, 5, 15203, 240);
               
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_4()
        {
            if (UnitDestory(10742))
            {
                ShowStory(642904);
                AddFlag(10742);
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_5()
        {
            if (UnitDestory(10743))
            {
                ShowStory(642905);
                AddFlag(10743);
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_6()
        {
            if (UnitDestory(10744))
            {
                ShowStory(642906);
                AddFlag(10744);
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_7()
        {
            if (UnitDestory(10745))
            {
                ShowStory(642907);
                AddFlag(10745);
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_8()
        {
            // Ids 10831 and 10832 are watched here, but no method in this class summons them.
            if (UnitDestory(10831))
            {
                ShowStory(642908);
                AddFlag(10831);
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_9()
        {
            if (UnitDestory(10832))
            {
                ShowStory(642909);
                AddFlag(10832);
                return true;
            }
            return false;//事件未触发
        }
  
        /// <summary>
        /// Numbering jumps from Event_9 to Event_11. ScriptCombat_6441 has methods with these same
        /// names, ids and story entries.
        /// </summary>
        public bool Event_11()
        {
            if (UnitDestory(15211))
            {
                ShowStory(642911);
                AddFlag(15211);
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_12()
        {
            if (UnitDestory(15212))
            {
                ShowStory(642912);
                AddFlag(15212);
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_13()
        {
            if (UnitDestory(15213))
            {
                ShowStory(642913);
                AddFlag(15213);
                return true;
            }
            return false;//事件未触发
        }


    }
}
