
/*
 * Shows a single opening story on round 1 and does nothing else.
 */
namespace ClientLogic
{
    public class ScriptCombat_5358 : CombatEventListener
    {
        public ScriptCombat_5358()
        {
        }

        public  bool Event_1() 
        {
            if (MyRoundNum == 1)
            {
            ShowStory(535801);
            return true;
            }
            return false;
        }
        
    }
}
