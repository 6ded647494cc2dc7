/*
 * Combat script that builds enemy waves from flags recorded by earlier scripts. Event_1 summons
 * three units with first argument 0 on MyRoundNum 1. Event_2, Event_3 and Event_4 fire on rounds
 * 2, 3 and 4. Each summons a fixed set with first argument 1, then summons each id flagged in
 * ScriptCombat_6426, 6428, 6429, 6430 or 6442 only if ExitFlag does not report it. Nothing here
 * calls AddFlag, so this script only reads flags.
 */
namespace ClientLogic
{
    public class ScriptCombat_6457  : CombatEventListener

    { public ScriptCombat_6457()
        {
        }
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(645701);
                Summon(0, 18, 11, 14311, 30);
                Summon(0, 19, 12, 14311, 30);
                Summon(0, 20, 14, 14312, 30);
                
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_2()
        {
            if (MyRoundNum == 2)
            {
                ShowStory(645702);
                // These eight summons always run. The guarded ones below take second argument 0 or
                // 1 and third argument 3 down to 0.
                Summon(1, 0, 7, 10407, 180);
                Summon(1, 0, 6, 10408, 180);
                Summon(1, 0, 5, 10409, 180);
                Summon(1, 0, 4, 10410, 180);
                Summon(1, 1, 7, 22811, 180);
                Summon(1, 1, 6, 22812, 180);
                Summon(1, 1, 5, 22813, 180);
                Summon(1, 1, 4, 22814, 180);
                // Example: if ScriptCombat_6429 flagged 10742 and 10744, this event summons 14
                // units instead of 16.
                if(!ExitFlag(10742))
                { Summon(1, 0, 3, 10742, 180);}
                if (!ExitFlag(10743))
                { Summon(1, 0, 2, 10743, 180);}
                if (!ExitFlag(10744))
                { Summon(1, 0, 1, 10744, 180);}
                if (!ExitFlag(10745))
                { Summon(1, 0, 0, 10745, 180);}
                if (!ExitFlag(13802))
                { Summon(1, 1, 3, 13802, 180);}
                if (!ExitFlag(13623))
                { Summon(1, 1, 2, 13623, 180);}
                if (!ExitFlag(13624))
                { Summon(1, 1, 1, 13624, 180);}
                if (!ExitFlag(13625))
                { Summon(1, 1, 0, 13625, 180);}
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_3()
        {
            if (MyRoundNum == 3)
            {
                ShowStory(645703);
                Summon(1, 0, 7, 10403, 180);
                Summon(1, 0, 6, 10404, 180);
                Summon(1, 0, 5, 10739, 180);
                Summon(1, 0, 4, 10740, 180);
                Summon(1, 1, 7, 22815, 180);
                Summon(1, 1, 6, 22816, 180);
                Summon(1, 1, 5, 22817, 180);
                Summon(1, 1, 4, 22818, 180);
                if (!ExitFlag(10833))
                { Summon(1, 0, 3, 10833, 180); }
                if (!ExitFlag(10834))
                { Summon(1, 0, 2, 10834, 180); }
                if (!ExitFlag(10835))
                { Summon(1, 0, 1, 10835, 180); }
                if (!ExitFlag(10836))
                { Summon(1, 0, 0, 10836, 180); }
                if (!ExitFlag(13626))
                { Summon(1, 1, 3, 13626, 180); }
                if (!ExitFlag(13627))
                { Summon(1, 1, 2, 13627, 180); }
                if (!ExitFlag(13628))
                { Summon(1, 1, 1, 13628, 180); }
                if (!ExitFlag(13629))
                { Summon(1, 1, 0, 13629, 180); }
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_4()
        {
            if (MyRoundNum == 4)
            {
                ShowStory(645704);
                // Round 4 has ten unconditional summons followed by ten guarded ones.
                Summon(1, 0, 7, 10507, 180);
                Summon(1, 0, 6, 10508, 180);
                Summon(1, 0, 5, 10509, 180);
                Summon(1, 0, 4, 10510, 180);
                Summon(1, 1, 7, 13306, 180);
                Summon(1, 1, 6, 13801, 180);
                Summon(1, 2, 7, 22819, 180);
                Summon(1, 2, 6, 22820, 180);
                Summon(1, 2, 5, 22821, 180);
                Summon(1, 2, 4, 22822, 180);
                if (!ExitFlag(14201))
                { Summon(1, 0, 3, 14201, 180); }
                if (!ExitFlag(14202))
                { Summon(1, 0, 2, 14202, 180); }
                if (!ExitFlag(14203))
                { Summon(1, 0, 1, 14203, 180); }
                if (!ExitFlag(14204))
                { Summon(1, 0, 0, 14204, 180); }
                if (!ExitFlag(13806))
                { Summon(1, 1, 5, 13806, 180); }
                if (!ExitFlag(13807))
                { Summon(1, 1, 4, 13807, 180); }
                if (!ExitFlag(13704))
                { Summon(1, 1, 3, 13704, 180); }
                if (!ExitFlag(13705))
                { Summon(1, 1, 2, 13705, 180); }
                if (!ExitFlag(13706))
                { Summon(1, 1, 1, 13706, 180); }
                if (!ExitFlag(13707))
                { Summon(1, 1, 0, 13707, 180); }
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_5()
        {
            // Event_5 tests the same round as Event_3 and repeats Event_1's three summons with
            // identical arguments, so on round 3 both Event_3 and Event_5 fire.
            if (MyRoundNum == 3)
            {
                ShowStory(645705);
                Summon(0, 18, 11, 14311, 30);
                Summon(0, 19, 12, 14311, 30);
                Summon(0, 20, 14, 14312, 30);

                return true;
            }
            return false;//事件未触发
        }
    }
}
