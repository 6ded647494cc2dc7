/*
 * Only shows story 615801 when MyRoundNum is 1, returning true then and false on every other
 * round.
 */
namespace ClientLogic
{
    public class ScriptCombat_6158 : CombatEventListener
    {
        //众神的呼唤
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(615801);
                return true;
            }
            return false;
        }
    }
}
