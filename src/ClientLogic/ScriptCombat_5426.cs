
/*
 * Round 1 shows a story and summons seven units, 11480–11486, all with first argument 0. The first
 * EnemyRoundNum round summons four more with first argument 1. Each of 11480–11486, 13613 and
 * 13861 has a watcher that shows a story and records a flag with the unit's id on destruction.
 * ScriptCombat_5427 skips summoning any of 11480–11486 whose flag is set.
 */
namespace ClientLogic
{
    public class ScriptCombat_5426 : CombatEventListener
    {
        public ScriptCombat_5426()
        {
        }

        public  bool Event_1() 
        {
            if (MyRoundNum == 1)
            {
            ShowStory(542601);
            Summon(0, 12, 5, 11480, 120);
            Summon(0, 12, 6, 11481, 120);
            Summon(0, 11, 4, 11482, 120);
            Summon(0, 11, 5, 11483, 120);
            Summon(0, 11, 6, 11484, 120);
            Summon(0, 10, 5, 11485, 120);
            Summon(0, 10, 6, 11486, 120);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_2() 
        {
            // Of these four, only 13613 and 13861 have destruction watchers in this file;
            // destroying 13211 or 13212 records no flag.
            if (EnemyRoundNum == 1)
            {
            ShowStory(542602);
            Summon(1, 2, 8, 13211, 0);
            Summon(1, 2, 9, 13212, 0);
            Summon(1, 1, 8, 13613, 0);
            Summon(1, 1, 9, 13861, 0);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_3() 
        {
            // Story ids 542603–542609 pair with Event_3 to Event_9. ScriptCombat_5427 reuses the
            // same story ids and flags for the same units.
            if (UnitDestory(11480))
            {
            ShowStory(542603);
            AddFlag(11480);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_4() 
        {
            if (UnitDestory(11481))
            {
            ShowStory(542604);
            AddFlag(11481);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_5() 
        {
            if (UnitDestory(11482))
            {
            ShowStory(542605);
            AddFlag(11482);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_6() 
        {
            if (UnitDestory(11483))
            {
            ShowStory(542606);
            AddFlag(11483);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_7() 
        {
            if (UnitDestory(11484))
            {
            ShowStory(542607);
            AddFlag(11484);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_8() 
        {
            if (UnitDestory(11485))
            {
            ShowStory(542608);
            AddFlag(11485);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_9() 
        {
            if (UnitDestory(11486))
            {
            ShowStory(542609);
            AddFlag(11486);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_10() 
        {
            // Same pattern for the units summoned in Event_2: 13613 gives story 542610 and 13861
            // gives 542611.
            if (UnitDestory(13613))
            {
            ShowStory(542610);
            AddFlag(13613);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_11() 
        {
            if (UnitDestory(13861))
            {
            ShowStory(542611);
            AddFlag(13861);
            return true;
            }
            return false;
        }
        
    }
}
