
/*
 * Uses ShowDialog rather than ShowStory for its round-1 opening, which summons five units with
 * last argument 150. It does the same on the fourth EnemyRoundNum round, which also calls
 * Retreat(1, -1). Event_3 repeats ScriptCombat_5330's watcher for unit 10431, reusing story 533003
 * and recording flag 10431, which ScriptCombat_5357 tests.
 */
namespace ClientLogic
{
    public class ScriptCombat_5344 : CombatEventListener
    {
        public ScriptCombat_5344()
        {
        }

        public  bool Event_1() 
        {
            if (MyRoundNum == 1)
            {
            ShowDialog(534401);
            Summon(1, 3, 3, 11465, 150);
            Summon(1, 2, 3, 11466, 150);
            Summon(1, 1, 2, 11467, 150);
            Summon(1, 2, 4, 11468, 150);
            Summon(1, 1, 3, 11469, 150);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_2() 
        {
            if (EnemyRoundNum == 4)
            {
            ShowDialog(534411);
            Retreat(1, -1);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_3() 
        {
            if (UnitDestory(10431))
            {
            ShowStory(533003);
            AddFlag(10431);
            return true;
            }
            return false;
        }
        
    }
}
