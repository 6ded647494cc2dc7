
/*
 * Round 1 matches without any action. Round 2 shows a story and summons units 10727–10730, each
 * only if its own flag is unset; nothing in this file sets those flags.
 */
namespace ClientLogic
{
    public class ScriptCombat_5343 : CombatEventListener
    {
        public ScriptCombat_5343()
        {
        }

        public  bool Event_1() 
        {
            // Returns true on round 1 even though it performs no action.
            if (MyRoundNum == 1)
            {
            return true;
            }
            return false;
        }
        
        public  bool Event_3() 
        {
            if (MyRoundNum == 2)
            {
            ShowStory(534303);
            // For example, with only 10728 flagged, three units are summoned, and the result is
            // true just as it is with none flagged.
            if (!ExitFlag(10727))
            {
            Summon(1, 5, 11, 10727, 0);
            }
            if (!ExitFlag(10728))
            {
            Summon(1, 5, 12, 10728, 0);
            }
            if (!ExitFlag(10729))
            {
            Summon(1, 5, 13, 10729, 0);
            }
            if (!ExitFlag(10730))
            {
            Summon(1, 5, 14, 10730, 0);
            }
            return true;
            }
            return false;
        }
        
    }
}
