/*
 * Combat script with one event that shows story entry 645801 on MyRoundNum 1 and summons nothing.
 */
namespace ClientLogic
{
    public class ScriptCombat_6458 : CombatEventListener
{
        public ScriptCombat_6458()
        {
        }
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(645801);
                
                return true;
            }
            return false;//事件未触发
        }
    }
}
