
/*
 * Round 1 shows a story and summons unit 14615 three times with last argument 120. The second
 * EnemyRoundNum round shows another story and summons six units with last argument 300. No flags
 * are read or written, and nothing reacts to a unit's destruction.
 */
namespace ClientLogic
{
    public class ScriptCombat_5441 : CombatEventListener
    {
        public ScriptCombat_5441()
        {
        }

        public  bool Event_1() 
        {
            if (MyRoundNum == 1)
            {
            ShowStory(544101);
            Summon(0, 12, 1, 14615, 120);
            Summon(0, 12, 3, 14615, 120);
            Summon(0, 9, 5, 14615, 120);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_2() 
        {
            if (EnemyRoundNum == 2)
            {
            ShowStory(544102);
            Summon(1, 4, 11, 13121, 300);
            Summon(1, 3, 11, 13122, 300);
            Summon(1, 2, 12, 13123, 300);
            Summon(1, 1, 12, 13124, 300);
            Summon(1, 4, 13, 11461, 300);
            Summon(1, 3, 13, 11462, 300);
            return true;
            }
            return false;
        }
        
    }
}
