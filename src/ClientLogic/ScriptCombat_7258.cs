/*
 * Chains waves off unit destruction, each after a ShowStory call. Event_2 reacts to 13601 by
 * summoning 13602, Event_3 reacts to 13602 by summoning 13603, and Event_4 reacts to 13603 by
 * summoning 13604. Event_1 only calls ShowStory in round 1, and no event here calls ExitFlag or
 * AddFlag.
 */
using UnityEngine;

namespace ClientLogic
{
    public class ScriptCombat_7258 : CombatEventListener
    {
        public ScriptCombat_7258()
        {
        }

        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(725801);
                return true;
            }
            return false;
        }

        public bool Event_2()
        {
            if(UnitDestory(13601) == true)
            {
                ShowStory(725802);
                // Both calls pass the same id, with different argument pairs and different last
                // values, 150 and 210.
                Summon(AttAI.CLOSE, 13, 1, 13602, 150);
                Summon(AttAI.CLOSE, 1, 1, 13602, 210);
                return true;
            }
            return false;
        }

        public bool Event_3()
        {
            if (UnitDestory(13602) == true)
            {
                ShowStory(725803);
                Summon(AttAI.CLOSE, 13, 1, 13603, 150);
                Summon(AttAI.CLOSE, 1, 1, 13603, 210);
                return true;
            }
            return false;
        }

        public bool Event_4()
        {
            if (UnitDestory(13603) == true)
            {
                ShowStory(725804);
                Summon(AttAI.CLOSE, 13, 1, 13604, 150);
                Summon(AttAI.CLOSE, 1, 1, 13604, 210);
                return true;
            }
            return false;
        }
    }
}
