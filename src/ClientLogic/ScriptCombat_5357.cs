
/*
 * Four round-triggered waves for one battle, at MyRoundNum 1, 3, 5 and 6. Round 1 places twenty
 * units, eight of them copies of 23431. Later waves mix unconditional summons with ones skipped
 * when a flag is set. The flags for 10431–10433, 13650, 13340, 13341, 13292 and 13293 are the ones
 * ScriptCombat_5330 records when those units are destroyed. No event here records a flag, so this
 * script only reads them.
 */
namespace ClientLogic
{
    public class ScriptCombat_5357 : CombatEventListener
    {
        public ScriptCombat_5357()
        {
        }

        public  bool Event_1() 
        {
            if (MyRoundNum == 1)
            {
            ShowStory(535701);
            Summon(0, 3, 3, 15308, 240);
            Summon(0, 1, 3, 15308, 240);
            Summon(0, 1, 4, 15513, 240);
            Summon(0, 2, 4, 15513, 240);
            Summon(0, 2, 5, 15513, 240);
            Summon(0, 3, 1, 13862, 240);
            // Units 14635–14640 step regularly: the second argument rises by 2 and the third falls
            // by 1 each time, from (4, 9) to (14, 4).
            Summon(0, 4, 9, 14635, 120);
            Summon(0, 6, 8, 14636, 120);
            Summon(0, 8, 7, 14637, 120);
            Summon(0, 10, 6, 14638, 120);
            Summon(0, 12, 5, 14639, 120);
            Summon(0, 14, 4, 14640, 120);
            // The eight copies of 23431 follow the same step, from (3, 11) to (17, 4).
            Summon(1, 3, 11, 23431, 120);
            Summon(1, 5, 10, 23431, 120);
            Summon(1, 7, 9, 23431, 120);
            Summon(1, 9, 8, 23431, 120);
            Summon(1, 11, 7, 23431, 120);
            Summon(1, 13, 6, 23431, 120);
            Summon(1, 15, 5, 23431, 120);
            Summon(1, 17, 4, 23431, 120);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_2() 
        {
            if (MyRoundNum == 3)
            {
            ShowStory(535702);
            // Units 10434–10437 and the four with second argument 3 always appear; only the four
            // with second argument 2 depend on flags.
            Summon(1, 1, 10, 10434, 0);
            Summon(1, 1, 11, 10435, 0);
            Summon(1, 1, 12, 10436, 0);
            Summon(1, 1, 13, 10437, 0);
            if (!ExitFlag(10431))
            {
            Summon(1, 2, 11, 10431, 0);
            }
            if (!ExitFlag(10432))
            {
            Summon(1, 2, 12, 10432, 0);
            }
            if (!ExitFlag(10433))
            {
            Summon(1, 2, 13, 10433, 0);
            }
            // Flag 13650 is set by ScriptCombat_5330's Event_6. If all four flags are set, this
            // wave has eight units instead of twelve.
            if (!ExitFlag(13650))
            {
            Summon(1, 2, 14, 13650, 0);
            }
            Summon(1, 3, 11, 11383, 0);
            Summon(1, 3, 12, 11385, 0);
            Summon(1, 3, 13, 11386, 0);
            Summon(1, 3, 14, 11387, 0);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_3() 
        {
            if (MyRoundNum == 5)
            {
            ShowStory(535703);
            Summon(1, 16, 3, 13660, 120);
            Summon(1, 16, 4, 13661, 120);
            Summon(1, 17, 2, 13662, 120);
            Summon(1, 17, 3, 13663, 120);
            // Units 13340, 13341, 13292 and 13293 come back only if ScriptCombat_5330 has not
            // flagged them as destroyed.
            if (!ExitFlag(13340))
            {
            Summon(1, 18, 2, 13340, 120);
            }
            if (!ExitFlag(13341))
            {
            Summon(1, 18, 3, 13341, 120);
            }
            if (!ExitFlag(13292))
            {
            Summon(1, 19, 1, 13292, 120);
            }
            if (!ExitFlag(13293))
            {
            Summon(1, 19, 2, 13293, 120);
            }
            return true;
            }
            return false;
        }
        
            
        public  bool Event_4() 
        {
            if (MyRoundNum == 6)
            {
            ShowStory(535704);
            Summon(0, 1, 6, 13651, 240);
            Summon(0, 2, 7, 13652, 240);
            Summon(0, 13, 13, 15617, 240);
            // Units 11387–11389 are summoned here with first argument 0, as in ScriptCombat_5330's
            // Event_1. Event_2 of this file also summons 11387 with first argument 1, without any
            // flag test.
            if (!ExitFlag(11387))
            {
            Summon(0, 2, 8, 11387, 240);
            }
            if (!ExitFlag(11388))
            {
            Summon(0, 1, 7, 11388, 240);
            }
            if (!ExitFlag(11389))
            {
            Summon(0, 0, 7, 11389, 240);
            }
            return true;
            }
            return false;
        }
        
    }
}
