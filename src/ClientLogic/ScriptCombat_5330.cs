
/*
 * Sets up one battle. Round 1 shows an opening story and summons seven units with first argument
 * 0, plus unit 10431 with first argument 1 unless its flag is set. On the third EnemyRoundNum
 * round a story plays and Retreat(1, -1) is called. The remaining events each wait for one unit's
 * destruction, show a story and record a flag with the same id as the unit. ScriptCombat_5357
 * tests the flags for 10431–10433, 13650, 13340, 13341, 13292 and 13293 before summoning those
 * units.
 */
namespace ClientLogic
{
    public class ScriptCombat_5330 : CombatEventListener
    {
        public ScriptCombat_5330()
        {
        }

        public  bool Event_1() 
        {
            if (MyRoundNum == 1)
            {
            ShowStory(533001);
            Summon(0, 3, 4, 10430, 0);
            Summon(0, 2, 4, 10382, 0);
            Summon(0, 1, 3, 11463, 0);
            Summon(0, 0, 3, 11464, 0);
            Summon(0, 3, 3, 11387, 0);
            Summon(0, 2, 3, 11388, 0);
            Summon(0, 1, 2, 11389, 0);
            // Flag 10431 is the one Event_3 records when this unit is destroyed.
            if (!ExitFlag(10431))
            {
            Summon(1, 1, 10, 10431, 0);
            }
            return true;
            }
            return false;
        }
        
            
        public  bool Event_2() 
        {
            // Retreat happens on EnemyRoundNum 3 whether or not any watched unit was destroyed.
            if (EnemyRoundNum == 3)
            {
            ShowStory(533002);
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
        
            
        public  bool Event_4() 
        {
            // Units 10432, 10433, 13650, 13340, 13341, 13292 and 13293 are not summoned here.
            // Event_4 to Event_10 only react if those units are destroyed in this battle, with
            // story ids 533004–533010 matching the event number.
            if (UnitDestory(10432))
            {
            ShowStory(533004);
            AddFlag(10432);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_5() 
        {
            if (UnitDestory(10433))
            {
            ShowStory(533005);
            AddFlag(10433);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_6() 
        {
            if (UnitDestory(13650))
            {
            ShowStory(533006);
            AddFlag(13650);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_7() 
        {
            if (UnitDestory(13340))
            {
            ShowStory(533007);
            AddFlag(13340);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_8() 
        {
            if (UnitDestory(13341))
            {
            ShowStory(533008);
            AddFlag(13341);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_9() 
        {
            if (UnitDestory(13292))
            {
            ShowStory(533009);
            AddFlag(13292);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_10() 
        {
            if (UnitDestory(13293))
            {
            ShowStory(533010);
            AddFlag(13293);
            return true;
            }
            return false;
        }
        
    }
}
