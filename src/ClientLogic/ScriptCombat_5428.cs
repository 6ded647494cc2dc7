
/*
 * Round 1 shows a story. The second EnemyRoundNum round summons nine units with last argument 240,
 * and the fifth shows a story and calls Retreat(1, -1). Ten destruction watchers each show a story
 * and record a flag with the unit's id. The story id is 5428 × 100 plus the event number; for
 * example, Event_9 gives 542809. Only three of the watched units (10425, 10428 and 10429) are
 * summoned in this file; the other seven watchers cover 10418–10424.
 */
namespace ClientLogic
{
    public class ScriptCombat_5428 : CombatEventListener
    {
        public ScriptCombat_5428()
        {
        }

        public  bool Event_1() 
        {
            if (MyRoundNum == 1)
            {
            ShowStory(542801);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_2() 
        {
            if (EnemyRoundNum == 2)
            {
            ShowStory(542802);
            // Of these nine, only 10425, 10428 and 10429 get watchers below; destroying 10426,
            // 10427 or 11457–11460 records no flag.
            Summon(1, 5, 11, 10425, 240);
            Summon(1, 4, 11, 10426, 240);
            Summon(1, 3, 10, 10427, 240);
            Summon(1, 2, 10, 10428, 240);
            Summon(1, 1, 9, 10429, 240);
            Summon(1, 5, 10, 11457, 240);
            Summon(1, 4, 10, 11458, 240);
            Summon(1, 3, 9, 11459, 240);
            Summon(1, 2, 9, 11460, 240);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_3() 
        {
            // Retreat comes three EnemyRoundNum rounds after the wave in Event_2, regardless of
            // how many of its units remain.
            if (EnemyRoundNum == 5)
            {
            ShowStory(542803);
            Retreat(1, -1);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_5() 
        {
            if (UnitDestory(10425))
            {
            ShowStory(542805);
            AddFlag(10425);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_6() 
        {
            if (UnitDestory(10428))
            {
            ShowStory(542806);
            AddFlag(10428);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_7() 
        {
            if (UnitDestory(10429))
            {
            ShowStory(542807);
            AddFlag(10429);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_8() 
        {
            // Units 10418–10424 are not summoned by this script; Event_8 to Event_14 only respond
            // if those units are destroyed in this battle.
            if (UnitDestory(10418))
            {
            ShowStory(542808);
            AddFlag(10418);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_9() 
        {
            if (UnitDestory(10419))
            {
            ShowStory(542809);
            AddFlag(10419);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_10() 
        {
            if (UnitDestory(10420))
            {
            ShowStory(542810);
            AddFlag(10420);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_11() 
        {
            if (UnitDestory(10421))
            {
            ShowStory(542811);
            AddFlag(10421);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_12() 
        {
            if (UnitDestory(10422))
            {
            ShowStory(542812);
            AddFlag(10422);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_13() 
        {
            if (UnitDestory(10423))
            {
            ShowStory(542813);
            AddFlag(10423);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_14() 
        {
            if (UnitDestory(10424))
            {
            ShowStory(542814);
            AddFlag(10424);
            return true;
            }
            return false;
        }
        
    }
}
