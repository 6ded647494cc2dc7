/*
 * Combat script that summons 13511 with first argument 0 on MyRoundNum 1. Event_10 shows a second
 * story entry and flags 13511 when UnitDestory reports it.
 */
namespace ClientLogic
{
    public class ScriptCombat_7125 : CombatEventListener

    {
        public ScriptCombat_7125()
        {
        }
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(712501);
                Summon(0, 6, 6, 13511, 0);

                return true;
            }
            return false;//事件未触发
        }
        /// <summary>
        /// This is only the second method, yet it is named Event_10, and its story id ends in 02.
        /// </summary>
        public bool Event_10()
        {
            if (UnitDestory(13511))
            {
                ShowStory(712502);
                AddFlag(13511);
                return true;
            }
            return false;//事件未触发
        }

    }
}
