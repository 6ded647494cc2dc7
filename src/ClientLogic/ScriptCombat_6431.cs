/*
 * Combat script with one event that shows a single story entry on MyRoundNum 1 and summons
 * nothing.
 */
namespace ClientLogic
{
    public class ScriptCombat_6431 : CombatEventListener

    {
        public ScriptCombat_6431()
        {
        }
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(643101);
               
                return true;
            }
            return false;//事件未触发
        }
    }
}
