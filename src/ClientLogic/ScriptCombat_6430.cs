/*
 * Combat script that summons three units with first argument 0 on MyRoundNum 1. On round 2 it
 * summons each of 13626 to 13629 that ExitFlag does not report. Event_6 to Event_9 watch those
 * four ids, show a story entry and AddFlag them; ScriptCombat_6457 tests the same ids with
 * ExitFlag.
 */
namespace ClientLogic
{
    public class ScriptCombat_6430 : CombatEventListener
    {
        public ScriptCombat_6430()
        {
        }
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(643001);
                Summon(0, 4, 11, 14311, 60);
                Summon(0, 5, 11, 14311, 60);
                Summon(0, 6, 12, 14312, 60);
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_2()
        {
            if (MyRoundNum == 2)
            { ShowStory(643002);
                if (!ExitFlag(13626))
                { Summon(1, 13, 9, 13626, 60); }

                if (!ExitFlag(13627))
                { Summon(1, 13, 10, 13627, 60); }

                if (!ExitFlag(13628))
                { Summon(1, 14, 10, 13628, 60); }

                if (!ExitFlag(13629))
                { Summon(1, 14, 11, 13629, 60); }
               
                return true;
            }
            return false;//事件未触发
        }

        /// <summary>
        /// Method names jump from Event_2 to Event_6, but the story number still ends in the event
        /// number, as in 643006 here.
        /// </summary>
        public bool Event_6()
        {
            if (UnitDestory(13626))
            {
                ShowStory(643006);
                AddFlag(13626);
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_7()
        {
            if (UnitDestory(13627))
            {
                ShowStory(643007);
                AddFlag(13627);
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_8()
        {
            if (UnitDestory(13628))
            {
                ShowStory(643008);
                AddFlag(13628);
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_9()
        {
            if (UnitDestory(13629))
            {
                ShowStory(643009);
                AddFlag(13629);
                return true;
            }
            return false;//事件未触发
        }

    }
}
