/*
 * Only shows story 545801 when MyRoundNum equals 1 and returns true; on any other round it returns
 * false and does nothing.
 */
namespace ClientLogic
{
    public class ScriptCombat_5458 : CombatEventListener
    {
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(545801);
                return true;
            }
            return false;
        }
    }
}
