
/*
 * Round 1 shows a story and summons unit 14615 three times. On the second EnemyRoundNum round, six
 * units (10754–10759) are summoned with second argument 0 and third arguments 1 to 6. On the
 * fourth, a story plays and Retreat(1, -1) is called. Event_4 to Event_9 each watch one of those
 * six units, showing a story and recording a flag with the unit's id.
 */
namespace ClientLogic
{
    public class ScriptCombat_5425 : CombatEventListener
    {
        public ScriptCombat_5425()
        {
        }

        public  bool Event_1() 
        {
            if (MyRoundNum == 1)
            {
            ShowStory(542501);
            Summon(0, 1, 4, 14615, 60);
            Summon(0, 8, 5, 14615, 60);
            Summon(0, 12, 7, 14615, 60);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_2() 
        {
            if (EnemyRoundNum == 2)
            {
            ShowStory(542502);
            Summon(1, 0, 1, 10754, 240);
            Summon(1, 0, 2, 10755, 240);
            Summon(1, 0, 3, 10756, 240);
            Summon(1, 0, 4, 10757, 240);
            Summon(1, 0, 5, 10758, 240);
            Summon(1, 0, 6, 10759, 240);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_3() 
        {
            // Retreat comes on EnemyRoundNum 4, two rounds after the six units appear, whatever
            // their state.
            if (EnemyRoundNum == 4)
            {
            ShowStory(542503);
            Retreat(1, -1);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_4() 
        {
            // Story ids in this file follow script number times 100 plus event number; for
            // example, 5425 and 4 give 542504.
            if (UnitDestory(10754))
            {
            ShowStory(542504);
            AddFlag(10754);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_5() 
        {
            if (UnitDestory(10755))
            {
            ShowStory(542505);
            AddFlag(10755);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_6() 
        {
            if (UnitDestory(10756))
            {
            ShowStory(542506);
            AddFlag(10756);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_7() 
        {
            if (UnitDestory(10757))
            {
            ShowStory(542507);
            AddFlag(10757);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_8() 
        {
            if (UnitDestory(10758))
            {
            ShowStory(542508);
            AddFlag(10758);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_9() 
        {
            if (UnitDestory(10759))
            {
            ShowStory(542509);
            AddFlag(10759);
            return true;
            }
            return false;
        }
        
    }
}
