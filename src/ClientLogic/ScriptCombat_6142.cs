/*
 * Shows story 614201 when MyRoundNum is 1 and story 614202 when UnitDestory reports 13606; neither
 * event summons units or records a flag.
 */
namespace ClientLogic
{
    public class ScriptCombat_6142 : CombatEventListener
    {
        //突破防线
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(614201);
                return true;
            }
            return false;
        }
        //突破防线
        public bool Event_6()
        {
            if (UnitDestory(13606))
            {
                ShowStory(614202);
                return true;
            }
            return false;
        }
    }
}
