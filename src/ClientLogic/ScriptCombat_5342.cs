
/*
 * Round 1 shows a story and summons unit 15605 three times and 15706 twice, their second arguments
 * interleaving as 7, 9, 11 and 8, 10. On MyRoundNum 5 a second story plays and Retreat(1, -1) is
 * called. No flags are read or written.
 */
namespace ClientLogic
{
    public class ScriptCombat_5342 : CombatEventListener
    {
        public ScriptCombat_5342()
        {
        }

        public  bool Event_1() 
        {
            if (MyRoundNum == 1)
            {
            ShowStory(534201);
            Summon(0, 7, 7, 15605, 0);
            Summon(0, 9, 7, 15605, 0);
            Summon(0, 11, 7, 15605, 0);
            Summon(0, 8, 8, 15706, 0);
            Summon(0, 10, 8, 15706, 0);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_2() 
        {
            if (MyRoundNum == 5)
            {
            ShowStory(534202);
            Retreat(1, -1);
            return true;
            }
            return false;
        }
        
    }
}
